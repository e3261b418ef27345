/// <summary>
/// Holds read-only prefab path strings for the battle background, the shared icon item and the
/// melee and remote attack-area colliders.
/// </summary>
public class PathDef
{public static readonly string BattleSpace_Prefab="Prefabs/GameScene/Background/BattleSpaceBg";
public static readonly string IconItem_Prefab="Prefabs/UI/Common/IconItem";
public static readonly string MeleeAttackAreaCollider="Prefabs/GameScene/AttackAreatCollider/MeleeAttackAreaCollider";
public static readonly string RemoteAttackAreaCollider="Prefabs/GameScene/AttackAreatCollider/RemoteAttackAreaCollider";}
