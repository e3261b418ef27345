/*
 * Drives a skull monster obstacle. Init loads its distance thresholds and stats from MonsterData
 * by id. Each frame Update measures the distance to the player's model and, as thresholds are
 * crossed, shows a warning prefab once, starts an attack once, and then either hurts the player
 * once or, under a shield, dies. A hit while the player attacks subtracts the role's attack from
 * curHP, which knocks the skull back or kills it. On death the skull plays the lose clip, shows a
 * delayed particle and hides its model, then grades GameData.AttackDistance against GreatDis and
 * PerfectDis to award credit and update the perfect combo count.
 */
using DG.Tweening;
using UnityEngine;

public class SkullBaseObs : ObstacleBase
{
    /// <summary>
    /// Set once the attack animation starts. Only then can the hurt range damage the player.
    /// </summary>
    bool IsAttackingOther;
    float PerfectDis, GreatDis, AttackPlayerDistance, HurtPlayerDistance, ShowPerfectTipDist;

    float distance;
    /// <summary>
    /// One-shot flags cleared in Init, so the warning, attack and hurt checks each fire once per
    /// activation.
    /// </summary>
    bool IsShowWarn, IsShowAttack, IsHurt;

    public ParticleSystem deathParticle;
    public Transform skullModel;
    public override void Init()
    {
        base.Init();
        IsShowWarn = false;
        IsShowAttack = false;
        IsHurt = false;
        PerfectDis = MonsterData.Instance.GetAttackPerfectDist(id);
        GreatDis = MonsterData.Instance.GetAttackGreatDist(id);
        AttackPlayerDistance = MonsterData.Instance.GetAttackPlayerDistance(id);
        HurtPlayerDistance = MonsterData.Instance.GetHurtDist(id);
        ShowPerfectTipDist = MonsterData.Instance.PerfectTipsDist(id);
        SetDataByID(id);
        PlayReadyItemAnimation();
    }
    /// <summary>
    /// Copies stats from MonsterData for Id. An Id of 0 leaves the current values unchanged.
    /// </summary>
    public void SetDataByID(int Id)
    {
        if (Id == 0)
        {
            return;
        }
        maxHP = MonsterData.Instance.GetHp(Id);
        curHP = maxHP;
        hurt = MonsterData.Instance.GetHurt(Id);
        killScore = MonsterData.Instance.GetKillScore(Id);
        killReply = MonsterData.Instance.GetKillReply(Id);
        itemGroupConfig = MonsterData.Instance.GetDropItem(Id);
        dropDrobability = MonsterData.Instance.GetDropRate(Id);
        angry = MonsterData.Instance.GetAngry(Id);
    }
    protected virtual void BeAttack()
    {
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.MonsterBehit);
        // A shielded or dashing player kills the skull at once, whatever its HP. That kill counts
        // in curKillBoneSkullNum, while a kill by attack damage below counts in
        // curKillBombSkullNum.
        if (PlayerController.Instance.isShield || PlayerController.Instance.isDash)
        {//第3才技能 免疫怪物攻击
            GameData.Instance.curKillBoneSkullNum++;
            curHP = 0;
            isActive = false;

            PlayDeadAnimation();
            return;
        }
        int curAttack = RoleData.Instance.GetCurAttack(DataCenter.Instance.PlayerData.curRoleID);
        // Example: with curHP 30, an attack of 20 leaves 10, so the skull flinches, slides 5 units
        // along +x over 0.6 s and then returns to stand. An attack of 30 kills it.
        curHP -= curAttack;
        if (curHP > 0)
        {
            BeAttackedAnimation();
            transform.DOMove(transform.position + new Vector3(5, 0, 0), 0.6f).OnComplete(StandShow);
        }
        else
        {
            isActive = false;
            GameData.Instance.curKillBombSkullNum++;
            //被攻击死亡

            PlayDeadAnimation(); ;
        }
    }
    protected virtual void StandShow()
    {
        ObsAnimation.Play("stand");
    }
    public override void PlayAttackOtherAnimation()
    {
        base.PlayAttackOtherAnimation();
        if (isActive == true)
        {
            if (ObsAnimation != null)
            {
                // PlayNow starts atk1 at once, and stand follows when it completes.
                ObsAnimation.PlayQueued("atk1", QueueMode.PlayNow);
                ObsAnimation.PlayQueued("stand", QueueMode.CompleteOthers);
                SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.MonsterAttackOther);
            }
            ItemEffect.Instance.PlayItemEffect(transform.position, "E_P_bangbanggu_gongji_0023");
        }
    }
    public override void ItemBeAttack()
    {
        base.ItemBeAttack();
        // Damage applies only while the player is attacking and this obstacle accepts hits.
        if ((PlayerController.Instance.isAttacking == true) && (isCanBeAttack == true))
        {
            BeAttack();
        }
    }
    public override void GetGreatCollider()
    {
        base.GetGreatCollider();
        GameData.Instance.DamageType = EnumDataDef.DamageType.Great;
    }
    // Update is called once per frame
    void Update()
    {
        // This is measured every frame, even after the skull is inactive.
        distance = Vector3.Distance(PlayerController.Instance.GetCurModelCharater().transform.position, transform.position);
        if (distance < ShowPerfectTipDist && !IsShowWarn && isActive)
        {
            PositionData temAttackData = new PositionData();
            temAttackData.Position = transform.position;
            if (isActive)
            {
                Object.Instantiate(Resources.Load("Prefabs/UI/PerfectWarn"), transform.position, Quaternion.identity);
            }
            IsShowWarn = true;
        }
        if (distance < AttackPlayerDistance && !IsShowAttack && isActive)
        {
            IsAttackingOther = true;
            PlayAttackOtherAnimation();
            IsShowAttack = true;
        }
        // Unlike the two checks above, this one latches IsHurt without needing isActive. The
        // player is only damaged if the attack already started and the skull is still active.
        if (distance < HurtPlayerDistance && !IsHurt)
        {
            if (IsAttackingOther && isActive)
            {
                // A shielded player in hurt range kills the skull through BeAttack instead of
                // being hit.
                if (PlayerController.Instance.isShield)
                {//第3才技能 免疫怪物攻击
                    BeAttack();
                }
                else if (isActive)
                {
                    PlayerController.Instance.TouchObstacle(true);
                    MonoSingleton<DataCalculate>.Instance.AddValueByMonsterID(id);
                }
            }
            IsHurt = true;
        }
    }
    public override void PlayDeadAnimation()
    {
        base.PlayDeadAnimation();
        PlayDeathParticle();
        // Rewinding lose to 0 makes it replay from the start, and StopAll halts queued clips such
        // as stand.
        ObsAnimation["lose"].time = 0;
        ObsAnimation.Play("lose", PlayMode.StopAll);
        // The model hides 0.4 s later, after the death particle has started at 0.15 s.
        Invoke("HideSkullHandler", 0.4f);
        // Under a shield there is no grading, so the perfect count is neither raised nor reset.
        if (PlayerController.Instance.isShield)
        { return; }
        float attackDis = GameData.Instance.AttackDistance;
        // Example with PerfectDis 1 and GreatDis 2: a distance of 0.8 is Perfect, which raises the
        // combo count and restores kill-reply HP. 1.5 is Great, which resets the count with the
        // first great bonus. 2.5 awards nothing and resets the count.
        if (attackDis <= GreatDis)
        {
            Transform modelTrans = PlayerController.Instance.GetCurModelCharater().transform;
            Vector3 worldPos = modelTrans.position;
            DamageData damageData = new DamageData();
            if (attackDis <= PerfectDis)
            {
                GameData.Instance.AttackDamageType = EnumDataDef.AttackDamageType.PerfectAttack;
                // Because of the pre-increment, the first perfect in a row looks up combo index 1.
                int curIndex = ++DataCenter.Instance.PlayerData.PerfectAttackCount;
                damageData.Credit = ComboData.Instance.GetPrefectPlus(curIndex);
                GameData.Instance.curCredit += damageData.Credit;

                GameData.Instance.curHP += MonsterData.Instance.GetKillReply(id);
                SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.DamageUIPanel);
                SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.DamageUIPanel, null, damageData);
            }
            else if (attackDis <= GreatDis && attackDis > PerfectDis)
            {
                GameData.Instance.AttackDamageType = EnumDataDef.AttackDamageType.GreatAttack;
                DataCenter.Instance.PlayerData.PerfectAttackCount = 0;
                damageData.Credit = ComboData.Instance.GetGreatPlus(1);
                GameData.Instance.curCredit += damageData.Credit;
                SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.DamageUIPanel);
                SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.DamageUIPanel, null, damageData);
            }
        }
        else
        {
            DataCenter.Instance.PlayerData.PerfectAttackCount = 0;
        }
    }
    void HideSkullHandler()
    {
        skullModel.gameObject.SetActive(false);
        CancelInvoke("HideSkullHandler");
    }
    /// <summary>
    /// Declared virtual rather than override, so a call through an ObstacleBase reference runs only
    /// the base version.
    /// </summary>
    public virtual void PlayReadyItemAnimation()
    {
        base.PlayReadyItemAnimation();
        // born plays first, then stand is queued after it.
        ObsAnimation.PlayQueued("born");
        ObsAnimation.PlayQueued("stand");
    }
    protected virtual void PlayDeathParticle()
    {
        Invoke("PlayDead", 0.15f);
    }
    void PlayDead()
    {
        CancelInvoke("PlayDead");
        if (deathParticle != null)
        {
            // The object is activated before Play because StopDeathParticle deactivates it.
            deathParticle.gameObject.SetActive(true);
            deathParticle.Play();
        }
    }
    protected virtual void StopDeathParticle()
    {
        if (deathParticle != null)
        {
            deathParticle.Stop();
            deathParticle.gameObject.SetActive(false);
        }
    }
    public override void PlayRunAnimation()
    {
        base.PlayRunAnimation();
        // startrun plays immediately and run loops on after it.
        ObsAnimation.PlayQueued("startrun", QueueMode.PlayNow);
        ObsAnimation.PlayQueued("run");
    }
    public override void PlayStopRunAnimation()
    {
        base.PlayStopRunAnimation();
        ObsAnimation.Play("stoprun");
    }
    /// <summary>
    /// Empty, and base.GetItem is not called, so taking a skull's item does nothing here.
    /// </summary>
    public override void GetItem()
    {
    }
}
