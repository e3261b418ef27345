using UnityEngine;

/// <summary>
/// Plain record of a level's role item; Level and ShopItem only hold a field of it.
/// </summary>
public class LevelRoleDataStruct : AbstractStruct
{
}
