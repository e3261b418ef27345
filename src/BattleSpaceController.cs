using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Common.Tool.Message;

/// <summary>
/// Battle space: once DataCenter.IsBattleSpace is set the player stops and the HUD's jump and attack come
/// here. An attack steps up to the nearest live obstacle found ahead on entering and strikes it; a kill
/// drops its diamond and adds battle credit (ObstacleBase). When none of those obstacles is alive, the
/// battle space ends and the run goes on.
/// </summary>
public class BattleSpaceController : MonoBehaviour
{
    public static BattleSpaceController Instance;

    //进入时在角色前方查找障碍物的范围
    private float battleRange = 30f;

    //攻击时停在怪物前的距离
    private float attackStandOff = 2f;

    //原地跳的高度和时间
    private float jumpHeight = 3f;
    private float jumpTime = 0.6f;

    private List<ObstacleBase> battleObstacles = new List<ObstacleBase>();
    private bool isInBattle = false;
    private bool isJumping = false;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.IsBattleSpace, OnBattleSpaceChanged);
    }

    void OnDestroy()
    {
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.IsBattleSpace, OnBattleSpaceChanged);
    }

    void OnBattleSpaceChanged(object param)
    {
        if (param is bool && (bool)param && !isInBattle)
        {
            EnterBattle();
        }
    }

    void EnterBattle()
    {
        isInBattle = true;
        isJumping = false;
        battleObstacles.Clear();
        PlayerController player = PlayerController.Instance;
        player.Stay();
        Vector3 playerPos = player.transform.position;
        Collider[] colliders = Physics.OverlapSphere(playerPos + new Vector3(battleRange, 0, 0), battleRange);
        for (int i = 0; i < colliders.Length; i++)
        {
            if (!colliders[i].CompareTag("Item") || colliders[i].transform.parent == null)
            {
                continue;
            }
            ObstacleBase obstacle = colliders[i].transform.parent.GetComponent<ObstacleBase>();
            if (obstacle != null && obstacle.isActive && obstacle.isCanBeAttack && !battleObstacles.Contains(obstacle)
                && obstacle.transform.position.x >= playerPos.x)
            {
                battleObstacles.Add(obstacle);
            }
        }
    }

    // Checked here rather than on entering, so every listener hears the battle space open before it closes.
    void Update()
    {
        if (!isInBattle)
        {
            return;
        }
        battleObstacles.RemoveAll(o => o == null || !o.isActive || !o.gameObject.activeInHierarchy);
        // With no HP left the battle space closes too, so the player's own death follows.
        if (battleObstacles.Count == 0 || DataCenter.Instance.GameData.curHP <= 0)
        {
            EndBattle();
        }
    }

    void EndBattle()
    {
        isInBattle = false;
        isJumping = false;
        battleObstacles.Clear();
        PlayerController player = PlayerController.Instance;
        player.transform.DOKill(false);
        DataCenter.Instance.IsBattleSpace = false;
        player.Run();
    }

    ObstacleBase NearestObstacle()
    {
        ObstacleBase nearest = null;
        for (int i = 0; i < battleObstacles.Count; i++)
        {
            ObstacleBase obstacle = battleObstacles[i];
            if (obstacle != null && obstacle.isActive
                && (nearest == null || obstacle.transform.position.x < nearest.transform.position.x))
            {
                nearest = obstacle;
            }
        }
        return nearest;
    }

    public void BtnDownAttack()
    {
        if (!isInBattle)
        {
            return;
        }
        PlayerController player = PlayerController.Instance;
        GameUICommand.SetAttackDamageType();
        Vector3 playerPos = player.transform.position;
        ObstacleBase target = NearestObstacle();
        // Steps up to the obstacle while the attack swings, unless in the middle of a jump.
        if (target != null && !isJumping)
        {
            float x = target.transform.position.x - attackStandOff;
            if (x > playerPos.x)
            {
                player.transform.DOMove(new Vector3(x, playerPos.y, playerPos.z), player.GetAnimatorManager().attackHitTime);
            }
        }
        player.isAttacking = true;
        player.isAttackAnimating = true;
        player.GetAnimatorManager().Attack();
    }

    //原地跳起再落回
    public void BtnDownJump()
    {
        if (!isInBattle || isJumping)
        {
            return;
        }
        isJumping = true;
        PlayerController player = PlayerController.Instance;
        player.GetAnimatorManager().Jump();
        player.PlayJumpParticle();
        player.transform.DOMove(player.transform.position + new Vector3(0, jumpHeight, 0), jumpTime / 2).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo).OnComplete(OnJumpLand);
    }

    void OnJumpLand()
    {
        isJumping = false;
        AnimatorManager animatorManager = PlayerController.Instance.GetAnimatorManager();
        animatorManager.isJumping = false;
        animatorManager.Land1();
        animatorManager.StopRun();
    }
}
