/*
 * Drives the runner character in a side-scrolling level: it spawns the chosen role's model, moves
 * a CharacterController forward each physics step under its own gravity, and turns key or button
 * input into jumps and attacks. Many public bool flags hold the movement state. FixedUpdate and
 * Update read them to pick one branch per frame, and other objects flip them through methods such
 * as Hang, GoPath, GoSling, GoToTarget and Reborn. Run speed, gravity, HP and distance live in the
 * shared DataCenter game data, so jumps, slides and timed power-ups change them there and later
 * put saved values back. Init must run before the model, animator or controller members are used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class PlayerController  : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so other scripts reach whichever controller awoke last.
    /// </summary>
    public static PlayerController Instance;

    /// <summary>
    /// Read from player data in Init; 0 is replaced with 101 before the model prefab is looked up.
    /// </summary>
    private int roleId = 0;
	//动画控制
	public AnimatorManager animatorManager;

    /// <summary>
    /// Fetched from this GameObject in Init. All normal movement goes through its Move call, and
    /// its isGrounded picks the airborne or landing branch of FixedUpdate.
    /// </summary>
    public CharacterController character; //控制器

	/// <summary>
	/// The spawned role model, a child of this object; its local rotation is 90 degrees on y while
	/// running and zero during path flight.
	/// </summary>
	private Transform modelTrans;

	//跳跃值
	public float jumpValue;

    //二段跳值
    public float twiceJumpValue;

    //是否在跳跃
    public bool isOnceJump = false;

    //是否触发二段跳
    public bool isTwiceJump = false;

    //是否离地
    public bool isNotAtLand = false;

    //是否有进行了攻击
    public bool isAttacking = false;

    //是否在攻击动画
    public bool isAttackAnimating = false;

    /// <summary>
    /// Cap on attacks started between two landings; a fourth request in one airborne stretch is
    /// consumed but starts nothing.
    /// </summary>
    private const int onceJumpMaxAttackTimes = 3;

    /// <summary>
    /// Counts attack requests since the last landing, refused ones included; the landing branch of
    /// FixedUpdate sets it back to 0.
    /// </summary>
    private int thisJumpAttackTimesCount = 0;

    //是否可以跳跃控制
    public bool isCanJump = true;

    //是否可以匀速前进
    public bool isGotoTarget = false;

    //是否悬挂状态
    public bool isHanging = false;

    //是否反弹状态
    public bool isBounce = false;

    /// <summary>
    /// Chosen by Reborn when the player had left the road; FixedUpdate moves toward it until within
    /// 1 unit.
    /// </summary>
    private Vector3 rebornSafePos = Vector3.zero;
    //是否正在 在使用路径飞行中
    public bool isGoingPath = false;
    //是否正在 返回道路 飞行中
    public bool isRebroningGoToRoad = false;
    //是否掉出道路
    public bool isOutOfRoad = false;

    //是否正在 藤蔓飞行中
    public bool isSling = false;

    //是否正在 在滑动状态
    public bool isSlide = false;

    /// <summary>
    /// Units per second for the return to rebornSafePos; at a 0.02 s physics step that is 0.4 units
    /// per step.
    /// </summary>
    public float rebornSpeed = 20f;

    //游戏开始重力控制
    public float jumpDownGraityChangeSpeed = 25f;

    //移动偏移值
    public Vector3 moveDelta = Vector3.zero;

    /// <summary>
    /// Run speed saved by Sprint before a dash and restored by CancelSprint; a first jump outside a
    /// dash also copies it into tempRunSpeed.
    /// </summary>
    public float dashRunSpeedTemp = 0;

    private AudioSource playerHurtAudio;

    /// <summary>
    /// Latches true when forward velocity drops below 0.1, so Stay runs once per stop, and turns
    /// false again once the player moves.
    /// </summary>
    public bool isStay = false;

    //粒子相关
    public bool isTouchJump;

    /// <summary>
    /// Set by BtnDownAttack only after MP is paid, and consumed by the next Update.
    /// </summary>
    public bool isTouchAttack;
    //粒子播放时间间隔
    private float runParticleTime = 1;
    /// <summary>
    /// Turned off by Init and on by Sprint and Magnet; each of their countdowns leaves it on while
    /// the other effect is still running.
    /// </summary>
    public GameObject magnetCheck;
    private bool isEffect;
    private bool isDead;
    private bool isAbsorb;
    private float runPartTime = 0f;
    private float runParticleCountTime = 0f;

    //路径飞行
    private float journeyTime = 1f;
    private float timeJump = 0;
    private float timeMagnet = 0;
    private float timeMultiply = 0;
    private float timeSprint = 0;
    private float timeShield = 0;

    /// <summary>
    /// Arc endpoints captured by GoToTarget; flightEnd is the delta argument used as a world
    /// position.
    /// </summary>
    Vector3 flightStart;
    Vector3 flightEnd;
    Vector3 centerDelta;

    /// <summary>
    /// Time.time when GoToTarget began; flight progress is measured from it against journeyTime.
    /// </summary>
    float startTime;

    /// <summary>
    /// Speed saved by StartSlide, StartLoopSlide and GoStrop. StopLoopSlide and StopStrop put it
    /// back, so each start must be matched by its stop before another start, or the saved value is
    /// overwritten.
    /// </summary>
    private float runSpeedTemp = 0;
    //跳过隙值
    private Vector3 hangJumpDelta;

    //持续状态
    public bool isMagnet = false;

    /// <summary>
    /// Set by Sprint and cleared by CancelSprint; while true, landing and StopSlide keep a dash
    /// speed instead of origRunSpeed.
    /// </summary>
    public bool isDash = false;

    /// <summary>
    /// Set by Sprint, Shield and Bigger, and cleared by whichever of their countdowns finishes.
    /// </summary>
    public bool isShield = false;

    public bool isBigger = false;

    private bool isDoubleJump = false;

    private bool isMultiply = false;

    /// <summary>
    /// Blocks a second hang jump from the same hang after a backward bounce; Hang clears it.
    /// </summary>
    private bool IsBounceJump = false;

    /// <summary>
    /// Last item or trigger point touched; held only between the component lookup and the call on
    /// it.
    /// </summary>
    private ItemBase item;

    private RoadTriggerPointBase roadTriggerPoint;
	/****
	 * 碰撞相关
	 * **/
	void OnTriggerEnter(Collider col)
	{
		// Items keep their ItemBase on the collider's parent. An item already being absorbed has
		// its flag cleared and its coroutines stopped before GetItem runs.
		if (col.CompareTag("Item"))
		{
			item = col.transform.parent.GetComponent<ItemBase>();
			if (item != null) {
				if (item.isUseAbsorbing) {
					item.isUseAbsorbing = false;
					item.StopAllCoroutines ();
				}
                item.GetItem();

            }
		}
        else if (col.CompareTag("RoadTriggerPoint"))
        {
            // Road trigger points receive this controller's CharacterController, both on enter and
            // on exit.
            roadTriggerPoint = col.GetComponent<RoadTriggerPointBase>();
            if (roadTriggerPoint != null)
            {
                roadTriggerPoint.TriggerPointEnter(character);
            }
        }
        else if (col.CompareTag("RoadDeadLine"))
        {
            // Touching the dead line only marks the player off road; the HP penalty and death
            // follow in FixedUpdate.
            OutOfRoad();
            UIGamePanel.instance.OutOfRoad();
        }
    }
    /// <summary>
    /// Only two tags act on exit; obstacles react to the player leaving their outer trigger only in
    /// battle space, through the ObstacleBase on the collider's parent.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("RoadTriggerPoint"))
        {
            roadTriggerPoint = col.GetComponent<RoadTriggerPointBase>();
            if (roadTriggerPoint != null)
            {
                roadTriggerPoint.TriggerPointExit(character);
            }
        }
        else if (col.CompareTag("ItemOutside"))
        {
            if (DataCenter.Instance.IsBattleSpace)
            {
                ObstacleBase o = col.transform.parent.GetComponent<ObstacleBase>();
                if (o != null)
                {
                    o.PlayRunAnimation();
                }
            }
        }
    }

    //角色是否是主角
    public void ShowAndHideRoleMode(bool sh)
    {
        // Hides or shows only the spawned model, not this object, so collisions and movement go
        // on; Init must have run first.
        modelTrans.gameObject.SetActive(sh);
    }

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Stops the menu audio, spawns the role prefab from the CharacterPool pool under this
	/// transform facing 90 degrees on y, then fetches the animator, the controller and the effects.
	/// Everything else depends on the references set here.
	/// </summary>
	public void Init()
	{
		/***
		 * 音效考虑
		 * **/
		SingletonNoMono<AudioManager>.Instance.StopAudio (EnumDataDef.AUDIO.PrimaryMenu);

		// Example: a saved curRoleID of 0 spawns the prefab for role 101.
		roleId = DataCenter.Instance.PlayerData.curRoleID;
		if (roleId == 0) {
			roleId = 101;
		}
		PathologicalGames.SpawnPool characterPool = PathologicalGames.PoolManager.Pools ["CharacterPool"];
		Transform tran = characterPool.Spawn(RoleData.Instance.GetPrefabName(roleId));
		tran.SetParent (this.transform);
		tran.localRotation = Quaternion.Euler (0, 90, 0);
		tran.localPosition = Vector3.zero;
		tran.localScale = Vector3.one;
		animatorManager = tran.GetComponent<AnimatorManager> ();
		animatorManager.Init ();

		modelTrans = tran;

		//初始化获取控制器
		character = this.GetComponent <CharacterController>();
		// Starts off; only Sprint and Magnet turn it on.
		magnetCheck.SetActive (false);

        RoleEffectInit();
        IsBounceJump = false;
    }
    /// <summary>
    /// Plays the opening effect and animation only; movement starts when StartRun runs.
    /// </summary>
    public void Born()
    {
        PlayBornParticle();
        animatorManager.Born();
    }
	public void StartRun()
	{
        Run ();
		GameController.instance.GameCotinue ();
	}
    public void Win()
    {
        animatorManager.Win();
    }
    /// <summary>
    /// Clears the movement and attack flags; isSlide, isBounce, isDash and the other power-up flags
    /// keep their values.
    /// </summary>
    public void Reset()
    {
        isGotoTarget = false;
        isHanging = false;
        isGoingPath = false;
        isRebroningGoToRoad = false;
        isOutOfRoad = false;
        isSling = false;
        isOnceJump = false;
        isTwiceJump = false;
        isAttacking = false;
        isAttackAnimating = false;
    }
    public void Run()
	{
		animatorManager.Walk ();
        animatorManager.GoOnRunning();
    }
	/// <summary>
	/// Stops the animation in place, with the grounded pose when hanging. FixedUpdate calls it once
	/// when forward velocity stalls, and GoSling calls it on attaching.
	/// </summary>
	public void Stay()
	{
        if (isHanging)
            animatorManager.Ground();
        else
            animatorManager.StopRun();
		isAttacking = false;
		isAttackAnimating = false;
        animatorManager.MovingForward(false);
        CameraFollow.instace.AdjustCameraPos();
    }
    public void Attack()
    {
        animatorManager.Attack();
    }
	/***
		 * 角色动画处理
		 * **/
	public void Jump()
	{
		animatorManager.Jump ();
	}
    public void Dead()
    {
        animatorManager.Dead();
    }
    //死亡后重制到下个阶段点
    public void Reborn()
    {
        // Off-road revival walks the player back to the nearest safe point before running again;
        // on-road revival resumes at once through RecoverToRun.
        animatorManager.Born();
        if (isOutOfRoad)
        {
            SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Resurrection);
            animatorManager.StandUp();
            rebornSafePos = CreateSectionManage.Instance.GetNearestSafeRebornPointPos(this.transform.position);
            isRebroningGoToRoad = true;
        }
        else
        {
            RecoverToRun();
        }
    }
    public void Fly()
    {
        animatorManager.Fly();
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_feixing_0041);
    }
    /// <summary>
    /// Clears the off-road flag, restarts the run animations and starts a Sprint with the game
    /// data's dash multiplier and time, so every revival and every return to the road begins with a
    /// dash and its shield.
    /// </summary>
    void RecoverToRun()
    {
        OnTheRoad();
        animatorManager.Walk();
        animatorManager.GoOnRunning();
        Sprint(DataCenter.Instance.GameData.dashRunSpeedMulti, DataCenter.Instance.GameData.dashTime);
        isRebroningGoToRoad = false;
    }
    /*****
     * 状态相关
     * ****/
    public AnimatorStateInfo GetCurrentStateInfo(int indx)
    {
        return animatorManager.GetCurrentStateInfo(indx);
    }

    //当前状态
    public int CurrentState()
    {
        return animatorManager.curState;
    }

    public CharacterController GetCurModelCharater() {
        return character;
    }
    /// <summary>
    /// In FixedUpdate, Time.deltaTime returns the fixed step. The camera follows first, so it keeps
    /// tracking during every mode below. At most one exclusive mode then runs (return to road, path
    /// flight, sling, arc flight); otherwise the normal step applies gravity, landing, forward
    /// speed, the move, the stall check, run dust, distance and the off-road HP penalty.
    /// </summary>
    void FixedUpdate()
    {
        GameData gameData = DataCenter.Instance.GameData;
        if (gameData.IsPause || gameData.IsWin || isDead)
        {
            return;
        }
        if (DataCenter.Instance.IsBattleSpace) //战斗界面,禁止修改player位置属性
        {
            return;
        }
        //摄像机跟随
        CameraFollow.instace.UpdatePos(this.transform.position, character.isGrounded);

        // During the return the controller is bypassed and the transform is moved directly; within
        // 1 unit of the target RecoverToRun ends it.
        if (isRebroningGoToRoad) //掉路返回路上的操作
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, rebornSafePos, Time.deltaTime * rebornSpeed);
            if (Vector3.Distance(this.transform.position, rebornSafePos) < 1)
            {
                RecoverToRun();
            }
            return;
        }
        // 是否使用技能路径飞行控制
        else if (isGoingPath)
        {
            // The DOTween path and the sling parent own the position in these modes, so no gravity
            // or forward motion is applied.
            return;
        }
        //是否正在 藤蔓飞行中
        else if (isSling)
        {
            return;
        }
        //是否触发匀速前进
        else if (isGotoTarget)
        {
			// Moves along an arc, not a straight line. The midpoint is lowered by centerDelta, and
			// both ends are slerped as vectors from that lowered center. Example: flightStart (0,0,0),
			// flightEnd (10,0,0), centerDelta (0,0.1,0) give mid (5,-0.1,0) and ends (-5,0.1,0) and
			// (5,0.1,0). At halfway the position is about (5,4.9,0), so a larger cruveValue gives
			// a flatter arc.
			Vector3 mid = (flightStart + flightEnd) * 0.5f;
			mid -= centerDelta;

			Vector3 startRelCenter = flightStart - mid;
			Vector3 endRelCenter = flightEnd - mid;

			// Vector3.Slerp clamps t to 0..1, so an overshoot past journeyTime lands exactly on
			// flightEnd and the check below then ends the flight. useTime must be above zero, or this
			// division yields NaN or infinity.
			float fracComplete = (Time.time - startTime) / journeyTime;
			this.transform.position = Vector3.Slerp( startRelCenter, endRelCenter, fracComplete );
			this.transform.position += mid;
			// Stops the animation and effect started by Fly; the next step resumes normal physics
			// with moveDelta as it was before the flight.
			if(fracComplete >= 1){
				isGotoTarget = false;
                animatorManager.StopFly();
                EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_feixing_0041);
            }
            return;
        }
        //悬挂状态时 重力回归正常
        else if (isHanging && gameData.curGraity < gameData.originGraity)
        {
            // After Hang zeroes gravity it climbs back by 1 per second while hanging, for example
            // 0.02 per step at a 0.02 s step, until it reaches originGraity.
            gameData.curGraity += Time.deltaTime;
        }
        // Airborne: vertical speed drops by curGraity per second, and once falling the gravity
        // itself grows by jumpDownGraityChangeSpeed per second, so falls speed up. With 25 and a
        // 0.02 s step, curGraity rises by 0.5 each falling step.
        if (!character.isGrounded)
        {
            animatorManager.NotGround();
            moveDelta.y -= gameData.curGraity * Time.deltaTime;
			if (moveDelta.y < 0) {
				gameData.curGraity += jumpDownGraityChangeSpeed * Time.deltaTime;
			}
			// A plain fall with no jump, slide or sling counts as leaving the ground only once
			// moveDelta.y passes -3, so small drops play no landing effects.
			if (!isOnceJump && !isTwiceJump && !isSlide && !isSling && moveDelta.y < -3f) {
                isNotAtLand = true;
            }
        }
        //落地下降状态时
        else if (moveDelta.y < 0)
        {
            // Landing effects, camera adjustment and the speed reset run once per real jump or
            // fall. Only this block zeroes moveDelta.y, so after a small drop with isNotAtLand
            // false the reset below repeats every grounded step.
            if (isNotAtLand)
            {
                isNotAtLand = false;
                animatorManager.FlyAttackCount = 0;
                moveDelta.y = 0;
                PlayLandParticle();
                CameraFollow.instace.AdjustCameraPos();
                // A jump multiplied curRunSpeed by jumpRunSpeedMulti; landing restores
                // origRunSpeed unless a dash is still running.
                if (!isDash)
                    gameData.curRunSpeed = gameData.origRunSpeed;
            }
            // Resets all jump, bounce and attack-count state, so the next jump press is treated as
            // a first jump.
            gameData.curGraity = gameData.originGraity;
            isOnceJump = false;
            isTwiceJump = false;
            isCanJump = true;
            isBounce = false;
            thisJumpAttackTimesCount = 0;
            animatorManager.Ground();
            animatorManager.isJumping = false;
            isHanging = false;
            animatorManager.QuitBounce();
            animatorManager.Land1();
            animatorManager.Land2();
            animatorManager.GoOnRunning();
        }

        // While hanging, moveDelta.x is not refreshed and keeps its last value, such as a hang
        // jump's delta.
        if (!isHanging)
        {
            moveDelta.x = gameData.curRunSpeed * Time.deltaTime;
        }

        // Example: curRunSpeed 10 at a 0.02 s step gives moveDelta.x 0.2, and this call then moves
        // 0.004 units along x.
        character.Move(moveDelta * Time.deltaTime);

        // Forward velocity under 0.1, for example against a wall, triggers Stay once; moving again
        // clears isStay and sets the forward-moving animation flag.
        if (character.velocity.x < 0.1f)
        {
            if (!isStay)
            {
                isStay = true;
                Stay();
            }
        }
        else
        {
            isStay = false;
            animatorManager.MovingForward(true);
        }
        //播放跑步粒子特效

        runParticleCountTime += Time.deltaTime;
        // The timer resets every runParticleTime seconds whether or not dust plays, so dust
        // appears at most once a second and only while moving on the ground.
        if (runParticleCountTime >= runParticleTime)
        {
            runParticleCountTime = 0;
            //播放跑步
            if (!isStay && character.isGrounded)
            {
                PlayRunParticle();
            }
        }
        
        //计算距离
        if (!isStay) {
            // Distance grows by the truncated forward velocity each step; a velocity of 9.7 adds
            // 9.
            gameData.distance += (int)character.velocity.x;
        }

        //计算掉路惩罚
        if (isOutOfRoad && !isRebroningGoToRoad)
        {
            // While off road and not yet returning, HP drops by the level's harm value every
            // physics step, and GameRecover is called on each step that leaves HP above 0.
            int harm = LevelPassData.Instance.GetHangHarm(DataCenter.Instance.PlayerData.curGameLevel);
            gameData.curHP -= harm;
            if (gameData.curHP>0)
            {
                GameController.instance.GameRecover();
            }
        }

        //当血小于0时 触发死亡并且游戏暂停
        if (gameData.curHP <= 0)
        {
            // Reaching 0 HP pauses the game, which makes both update loops here return early, then
            // plays the death animation and opens the revival prompt.
            gameData.IsPause = true;
            Dead();
            UIGamePanel.instance.ShowResurrection();
        }
    }

    /// <summary>
    /// Turns input into pending flags and resolves them each frame. Nothing happens in battle
    /// space, while paused, won or dead, or during the return to road, path flight or arc flight. A
    /// sling does not block input, so a jump press ends it. Attacks are resolved before jumps.
    /// </summary>
    void Update()
    {
        if (DataCenter.Instance.IsBattleSpace) //战斗界面,禁止修改player位置属性
        {
            return;
        }
        GameData gameData = DataCenter.Instance.GameData;
        if (gameData.IsPause || gameData.IsWin || isDead)
        {
            return;
        }

        if (isRebroningGoToRoad) //掉路返回路上的操作
        {
            return;
        }
        // 是否使用路径飞行控制
        else if (isGoingPath || isGotoTarget)
        {
            return;
        }

        //操作 玩家触发 跳跃 攻击受伤  
        //按下跳跃
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Up arrow does what BtnDownJump does; A is read only on frames without an Up press,
            // and goes through BtnDownAttack, so it also pays MP.
            isTouchJump = true;
        }
        //按下攻击
        else if (Input.GetKeyDown(KeyCode.A))
        {
            BtnDownAttack();
        }

        //攻击判定
        if (isTouchAttack)
        {
            //用以技战术UI伤害类型高亮
            GameUICommand.SetAttackDamageType();
            // An attack request is consumed even when refused. During a bounce this returns from
            // Update, so a jump requested in the same frame stays pending until the next frame.
            isTouchAttack = false;
            if (isBounce) { return; }

            thisJumpAttackTimesCount++;

            // Example: the first three requests after a landing attack; the fourth and later are
            // ignored until landing resets the count. A started attack also clears isCanJump.
            if (thisJumpAttackTimesCount <= onceJumpMaxAttackTimes)
            {
                isAttacking = true;
                isAttackAnimating = true;
                animatorManager.Attack();
                isCanJump = false;
            }
        }

        //跳跃判定
        if (isTouchJump)
        {
            isTouchJump = false;

            // A jump while on a sling first detaches, and the jump below then starts from the
            // released position.
            if (isSling)
            {
                StopSling();
            }
            //悬挂状态时跳跃
            if (isHanging && !IsBounceJump)
            {
                // The stored hang delta replaces moveDelta whole. A negative x jumps back off the
                // wall as a bounce and sets IsBounceJump, so further presses on this hang fall
                // through to the normal jump branches.
                moveDelta = hangJumpDelta;
                if (moveDelta.x < 0)
                {
                    animatorManager.Bounce();
                    IsBounceJump = true;
                    isBounce = true;
                }
                else
                    animatorManager.JumpSecond();

            }
            else if (!isOnceJump) //一段跳
            {
                isOnceJump = true;

                // Marking the player airborne makes the landing branch restore speed and play the
                // landing effects.
                isNotAtLand = true;
                // tempRunSpeed gets the current dash speed, or else the pre-dash speed from
                // dashRunSpeedTemp. The run speed is then scaled: 10 times a multiplier of 1.2
                // gives 12 until landing.
                if (isDash)
                    gameData.tempRunSpeed = gameData.curRunSpeed;
                else
                    gameData.tempRunSpeed = dashRunSpeedTemp;
                gameData.curRunSpeed *= gameData.jumpRunSpeedMulti;

                moveDelta.y = jumpValue;

                Jump();

                PlayJumpParticle();
                StopAttack3Particle();
            }
            else if (isOnceJump && !isTwiceJump) //二段跳  
            {
                
                // The second jump sets rather than adds vertical speed, so it launches at
                // twiceJumpValue however fast the player was falling; a third press does nothing
                // until landing.
                isTwiceJump = true;
                isCanJump = true;
                moveDelta.y = twiceJumpValue;
                animatorManager.JumpSecond();
            }

            // Both dust effects stop on every processed jump press, even one that starts no jump.
            StopLandParticle();
            StopRunParticle();
        }
    }
	
	
	void LateUpdate()
    {
    }
    /***
	 * 路径飞行相关
	 * ***/
    public void GoToTarget(Vector3 delta,float cruveValue = 0.1f,float useTime = 1f)
	{
        // Starts an arc flight from the current position to delta over useTime seconds;
        // FixedUpdate moves the player along it and Update ignores input until it ends.
        startTime = Time.time;
        flightEnd = delta;
        flightStart = this.transform.position;
        centerDelta = new Vector3(0,cruveValue,0);
        journeyTime = useTime;
        isGotoTarget = true;
        Fly();
    }

    //开始滑动
    //玩家开始滑动
    public void StartSlide()
    {
        // Saves the speed and switches to slideRunSpeed; isSlide keeps sliding off an edge from
        // marking the player airborne.
        isSlide = true;
        runSpeedTemp = DataCenter.Instance.GameData.curRunSpeed;
        DataCenter.Instance.GameData.curRunSpeed = DataCenter.Instance.GameData.slideRunSpeed;
        animatorManager.Slide();
    }
    //结束滑动
    public void StopSlide()
    {
        isSlide = false;
        // The speed is rebuilt from origRunSpeed, scaled by dashRunSpeedMulti during a dash; 10
        // and 2 give 20.
        if (isDash)
            DataCenter.Instance.GameData.curRunSpeed = DataCenter.Instance.GameData.origRunSpeed * DataCenter.Instance.GameData.dashRunSpeedMulti;
        else
            DataCenter.Instance.GameData.curRunSpeed = DataCenter.Instance.GameData.origRunSpeed;
        animatorManager.StopSlide();
    }
    //开始循环滑动（新手第五关专用
    public void StartLoopSlide()
    {
        runSpeedTemp = DataCenter.Instance.GameData.curRunSpeed;
        DataCenter.Instance.GameData.curRunSpeed = DataCenter.Instance.GameData.slideRunSpeed;
        // Animator playback runs at 1.5 times until StopLoopSlide sets it back to 1.
        animatorManager.SetSpeed(1.5f);
        PlaySprintParticle();
    }
    //结束循环滑动（新手第五关专用
    public void StopLoopSlide()
    {
        DataCenter.Instance.GameData.curRunSpeed = runSpeedTemp;
        animatorManager.SetSpeed(1f);
        StopSprintParticle();
    }

    public AnimatorManager GetAnimatorManager() {
        return animatorManager;
    }
    /*****
	 * 悬挂相关
	 * *****/
    //悬挂状态 需要记录悬挂时的 位移偏浮值，跳动时使用
    //悬挂时 重刷 重力浮值为 0
    //人物播放悬挂动画
	public void Hang(Vector3 jumpDelta)
	{
        // Clearing IsBounceJump lets the next jump use this hang's delta. Zero gravity and zero
        // vertical speed hold the player in place until FixedUpdate brings gravity back. A
        // negative x delta means a wall climb, with its own animation and effect.
        IsBounceJump = false;
        DataCenter.Instance.GameData.curGraity = 0;
        moveDelta.y = 0;
        hangJumpDelta = jumpDelta;
        isHanging = true;

        if (jumpDelta.x < 0)
        {
            animatorManager.Climb();
            PlayClimbWallParticle();
        }
    }
    //脱离悬挂状态
    public void HangExit()
    {
        // Restores full gravity at once. After a climb the player stays flagged as hanging until
        // landing clears it; after other hangs the flag and the bounce state clear here.
        DataCenter.Instance.GameData.curGraity = DataCenter.Instance.GameData.originGraity;
        if (hangJumpDelta.x < 0)
        {
            animatorManager.QuitClimb();
            StopClimbWallParticle();
        }
        else
        {
            isHanging = false;
            isBounce = false;
            animatorManager.QuitBounce();
        }
    }
    private void GoPathUpdate()
    {
        // Runs on each path tween update; keeps the look-ahead rotation but zeroes roll about z.
        this.transform.localRotation = Quaternion.Euler(this.transform.rotation.eulerAngles.x,this.transform.rotation.eulerAngles.y,0);
    }
	/******
	 * 使用技能时路径飞行
	 * ******/
	 public void GoPath(Vector3[] pathPoints,float time,Vector3 cameraDeltaPos){
        // Setting isGoingPath makes both update loops skip the player. DOTween moves it through
        // the points on a Catmull-Rom curve in full 3D over time seconds, in the fixed update
        // loop, facing slightly ahead along the path. The model's local rotation is zeroed so it
        // faces along the path instead of keeping the 90 degree running pose.
        isGoingPath = true;
        CameraFollow.instace.ChangeFollowSpeed(new Vector3(10,10,10));
        this.transform.DOPath(pathPoints, time, PathType.CatmullRom, PathMode.Full3D, 10, Color.red).SetUpdate(UpdateType.Fixed).SetLookAt(0.01f,null,null).OnUpdate(GoPathUpdate);

        PlaySprintParticle();
        animatorManager.Dash();
        modelTrans.localRotation = Quaternion.Euler(0,0,0);
        this.transform.localRotation = Quaternion.Euler(0,0,0);
	}
	/****
	 * 使用技能结束飞行
	 * ****/
	 public void StopGoPath(){
        // Kills the path tween without jumping to its end, so the player stays where the path was
        // cut; the model gets its running rotation back.
        this.transform.DOKill(false);
        isGoingPath = false;
        CameraFollow.instace.RecoverFollowSpeed();
        CameraFollow.instace.AdjustCameraPos();
        StopSprintParticle();
        animatorManager.DeDash();
        modelTrans.localRotation = Quaternion.Euler(0, 90, 0);
        this.transform.localRotation = Quaternion.Euler(0,0,0);
	}
    public void GoStrop()
    {
        // Saves the speed like StartLoopSlide but plays the Strope animation and leaves the
        // animator speed alone; StopStrop restores runSpeedTemp and sets the animator speed to 1.
        runSpeedTemp = DataCenter.Instance.GameData.curRunSpeed;
        DataCenter.Instance.GameData.curRunSpeed = DataCenter.Instance.GameData.slideRunSpeed;
        PlaySprintParticle();
        animatorManager.Strope();
    }
    public void StopStrop()
    {
        DataCenter.Instance.GameData.curRunSpeed = runSpeedTemp;
        animatorManager.SetSpeed(1f);
        StopSprintParticle();
        animatorManager.StopStrop();
    }
    //做藤蔓飞行
    public void GoSling(Transform endpoint){
        // Parents the player to endpoint and tweens it to that transform's origin in 0.1 s, so it
        // then moves with endpoint; FixedUpdate applies no movement while isSling is set.
        isSling = true;
        this.transform.parent = endpoint;
        this.transform.DOLocalMove(Vector3.zero,0.1f);
        Stay();
    }

    //退出藤蔓飞行
    public void StopSling()
    {
        // Returns early when not on a sling, so Update can call it on any jump. Unparenting keeps
        // the world position; rotation is reset and running resumes.
        if (!isSling)
        {
            return;
        }
        isSling = false;
        this.transform.parent = null;
        this.transform.rotation = Quaternion.Euler(0, 0, 0);
        Run();
    }

    public void OutOfRoad()
    {
        isOutOfRoad = true;
    }

    public void OnTheRoad()
    {
        isOutOfRoad = false;
    }

    public void GoOnRunning()
    {
        animatorManager.GoOnRunning();
    }

	
	//跳跃按钮触发跳
	public void BtnDownJump(){
		
		isTouchJump = true;
    }

    //攻击按钮触发攻击
    public void BtnDownAttack()
    {
        // An attack needs MP above 0 and spends 1 before the attack flag is set.
        if (GameData.Instance.curMP <= 0)
        {
            Debug.Log("MP低于每次攻击消耗时不能攻击");
            return;
        }
        GameData.Instance.AddOrMinusMP(EnumDataDef.ValueOperType.Minus, 1);
        isTouchAttack = true;
    }

    /***************************
    技能效果
    ***************************/
    /**
    以下为技能效果
    **/
    public void Sprint(float speed, float time)
    {
        // Stopping by name ends an earlier countdown, so a new sprint restarts the timer instead
        // of running two. Sprint also grants the shield and turns on magnetCheck.
        StopCoroutine("CancelSprint");
        // The speed before the sprint is saved once, not again by a sprint within a sprint, and
        // put back when it ends.
        if (!isDash)
        {
            dashRunSpeedTemp = DataCenter.Instance.GameData.curRunSpeed;
        }
        magnetCheck.SetActive(true);
        isDash = true;
        isShield = true;
        animatorManager.Dash();
        // Example: origRunSpeed 10 and speed 2 give 20.
        DataCenter.Instance.GameData.curRunSpeed = DataCenter.Instance.GameData.origRunSpeed * speed;
        timeSprint = time;
        StartCoroutine("CancelSprint");
        PlaySprintParticle();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Continued4);
    }

    /// <summary>
    /// Counts down once per frame and then undoes every effect Sprint applied, including
    /// magnetCheck unless a magnet still needs it.
    /// </summary>
    IEnumerator CancelSprint()
    {
        // This loop has no pause wait, so paused frames count too. Example: timeSprint 3 ends
        // after about 3 seconds of frames.
        while (timeSprint > 0)
        {
            timeSprint -= 1f * Time.deltaTime;
            yield return 0;
        }
        SingletonNoMono<AudioManager>.Instance.StopAudio(EnumDataDef.AUDIO.Continued4);
        isDash = false;
        isShield = false;
        animatorManager.DeDash();
        StopSprintParticle();
        // The pre-sprint speed comes back even if a jump or slide changed curRunSpeed during the
        // dash.
        DataCenter.Instance.GameData.curRunSpeed = dashRunSpeedTemp;
        magnetCheck.SetActive(isMagnet);
    }

    /**
	 * 护盾 保护一次技能
	 * **/
    public void Shield(float time)
    {
        // Restarting the coroutine by name sets the remaining time to time rather than adding to
        // it.
        isShield = true;
        StopCoroutine("CancelShield");
        timeShield = time;
        StartCoroutine("CancelShield");

        PlayShieldtParticle();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Continued2);
    }

    IEnumerator CancelShield()
    {
        while (timeShield > 0)
        {
            // The inner loop holds the countdown while the game is paused, so only unpaused time
            // uses up the shield.
            while (DataCenter.Instance.GameData.IsPause)
            {
                yield return 0;
            }
            timeShield -= 1f * Time.deltaTime;
            yield return 0;
        }
        // Also ends a shield granted by Sprint or Bigger if this countdown finishes first.
        isShield = false;
        StopShieldtParticle();
        SingletonNoMono<AudioManager>.Instance.StopAudio(EnumDataDef.AUDIO.Continued2);
    }

    /**
	 * 磁铁
	 * **/
    public void Magnet(float time)
    {
        // As with Shield, a new call resets the remaining time rather than extending it.
        isMagnet = true;
        StopCoroutine("CancleMagnet");
        magnetCheck.SetActive(true);
        timeMagnet = time;
        StartCoroutine("CancleMagnet");

      SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Continued);
    }

    IEnumerator CancleMagnet()
    {
        while (timeMagnet > 0)
        {
            while (DataCenter.Instance.GameData.IsPause)
            {
                yield return 0;
            }

            timeMagnet -= 1f * Time.deltaTime;
            yield return 0; ;
        }
        isMagnet = false;
        // magnetCheck stays on if a dash still uses it.
        magnetCheck.SetActive(isDash);
        SingletonNoMono<AudioManager>.Instance.StopAudio(EnumDataDef.AUDIO.Continued);
    }

    /**
	 * 收集增大
	 * **/
    public void Bigger(float time)
    {
        // Writes the same timeShield that Shield counts down, so calling Bigger also resets a
        // running shield's time. The model scales to 1.35 over 0.3 s.
        isBigger = true;
        isShield = true;
        timeShield = time;
        modelTrans.DOScale(1.35f, 0.3f);
        StopCoroutine("IEBigger");
        StartCoroutine("IEBigger");
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Continued3);
        //此处处理增大特效
        EffectManager.Instance.SetBiggerEffect(1.35f);
    }

    IEnumerator IEBigger()
    {
        while (timeShield > 0)
        {
            while (DataCenter.Instance.GameData.IsPause)
            {
                yield return 0;
            }

            timeShield -= 1f * Time.deltaTime;
            yield return 0;
        }
        // Shrinks the model back to 1 over 0.3 s and ends the shield together with the size.
        SingletonNoMono<AudioManager>.Instance.StopAudio(EnumDataDef.AUDIO.Continued3);
        isShield = false;
        isBigger = false;
        modelTrans.DOScale(1f, 0.3f);
        //此处处理缩小特效
        EffectManager.Instance.RecoverAllBigger();
    }
    public void TouchObstacle(bool beHit)
    {
        // The hurt clip depends on the role: HANA has its own and every other role shares one. The
        // hit animation and camera shake always play; beHit adds the hit effects on the player and
        // in the UI.
        int charactorIDType = DataCenter.Instance.PlayerData.SelecCorrect;
        if (charactorIDType == (int)EnumDataDef.RoleID.HANA)  //哈娜
            SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Injured);
        else
            SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Injured2);
        animatorManager.Behit();
        CameraFollow.instace.Shake();
        if (beHit)
        {
            PlayBehitParticle();
            UIGamePanel.instance.PlayBeHitParticle();
        }
    }
    /***
	 * 角色粒子相关
	 * **/
	
    public void RoleEffectInit()
    {
        // Registers the shared effects on this transform, then the attack effects of the selected
        // role, matching the sets getEffectType picks from; roles outside the switch get no attack
        // effects. The role comes from SelecCorrect, not roleId.
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_paodongyanchen_0001, this.transform, false, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_lluodiyanchen_0004, this.transform, false, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_qitiaoyanchen_0032, this.transform, false, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_erduantiao_0005, this.transform, false, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_bianda_0009, this.transform, true, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_chongci_0003, this.transform, true, true);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_chongzhuanbeiji_0007, this.transform, true, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_chuizibeiji_0006, this.transform, true, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hudun_0002, this.transform, true, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_kauchang_0044, this.transform, true, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_tongguan_0040, this.transform, true, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_paqianghualuo_0033, this.transform, true, false);
        EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_feixing_0041, this.transform, true, true);
        EnumDataDef.RoleID role = (EnumDataDef.RoleID)DataCenter.Instance.PlayerData.SelecCorrect;
        switch (role)
        {
            case EnumDataDef.RoleID.HANA:
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0020, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0021, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0022, this.transform, true, false);
                break;
            case EnumDataDef.RoleID.ZOMBILL:
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_zombill_0035, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_zombill_0036, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_zombill_0037, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_zombill_0038, this.transform, true, false);
                break;
            case EnumDataDef.RoleID.ZOMGIRL:
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0020, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0021, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0022, this.transform, true, false);
                break;
            case EnumDataDef.RoleID.ZOMJACK:
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0020, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0021, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0022, this.transform, true, false);
                break;
            case EnumDataDef.RoleID.ZOMKONG:
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_Zomkong_0061, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_Zomkong_0062, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_Zomkong_0063, this.transform, true, false);
                break;
            case EnumDataDef.RoleID.ZOMPET:
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0020, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0021, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0022, this.transform, true, false);
                break;
            case EnumDataDef.RoleID.ZOMSON:
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0020, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0021, this.transform, true, false);
                EffectManager.Instance.RegisterEffect(EnumDataDef.EFFECT.E_P_hanagongji_0022, this.transform, true, false);
                break;

        }
    }

    //强制停止全部特效
    public void StopAllParticle()
    {
        // Clears isEffect and asks EffectManager to stop every effect.
        isEffect = false;
        EffectManager.Instance.StopAllEffect();
    }

    /// <summary>
    /// Maps an attack number to the selected role's effect. 1 and 2 pick the first two effects; any
    /// other number, including 0 or 4, picks the third. ZOMBILL is the exception: 3 picks its third
    /// effect and any other number its fourth. A role outside the switch gets NAGATIVE.
    /// </summary>
    public EnumDataDef.EFFECT getEffectType(int attack)
    {
        EnumDataDef.RoleID role = (EnumDataDef.RoleID)DataCenter.Instance.PlayerData.SelecCorrect;
        EnumDataDef.EFFECT effectType = EnumDataDef.EFFECT.NAGATIVE;
        switch (role)
        {
            case EnumDataDef.RoleID.HANA:
                if (attack == 1)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0020;
                }
                else if (attack == 2)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0021;
                }
                else
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0022;
                }
                break;
            case EnumDataDef.RoleID.ZOMBILL:
                if (attack == 1)
                {
                    effectType = EnumDataDef.EFFECT.E_P_zombill_0035;
                }
                else if (attack == 2)
                {
                    effectType = EnumDataDef.EFFECT.E_P_zombill_0036;
                }
                else if (attack == 3)
                {
                    effectType = EnumDataDef.EFFECT.E_P_zombill_0037;
                }
                else
                {
                    effectType = EnumDataDef.EFFECT.E_P_zombill_0038;
                }
                break;
            case EnumDataDef.RoleID.ZOMGIRL:
                if (attack == 1)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0020;
                }
                else if (attack == 2)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0021;
                }
                else
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0022;
                }
                break;
            case EnumDataDef.RoleID.ZOMJACK:
                if (attack == 1)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0020;
                }
                else if (attack == 2)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0021;
                }
                else
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0022;
                }
                break;
            case EnumDataDef.RoleID.ZOMKONG:
                if (attack == 1)
                {
                    effectType = EnumDataDef.EFFECT.E_P_Zomkong_0061;
                }
                else if (attack == 2)
                {
                    effectType = EnumDataDef.EFFECT.E_P_Zomkong_0062;
                }
                else
                {
                    effectType = EnumDataDef.EFFECT.E_P_Zomkong_0063;
                }
                break;
            case EnumDataDef.RoleID.ZOMPET:
                if (attack == 1)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0020;
                }
                else if (attack == 2)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0021;
                }
                else
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0022;
                }
                break;
            case EnumDataDef.RoleID.ZOMSON:
                if (attack == 1)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0020;
                }
                else if (attack == 2)
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0021;
                }
                else
                {
                    effectType = EnumDataDef.EFFECT.E_P_hanagongji_0022;
                }
                break;
        }
        return effectType;
    }

    /// <summary>
    /// 爬墙上下跑停止
    /// </summary>
    public void StopClimbWallParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_paqianghualuo_0033);
    }
    /// <summary>
    /// 爬墙上下跑
    /// </summary>
    public void PlayClimbWallParticle()
    {
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_paqianghualuo_0033);
    }

    /// <summary>
    /// 停止胜利
    /// </summary>
    public void StopWinParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_tongguan_0040);
    }
    /// <summary>
    /// 播放胜利
    /// </summary>
    public void PlayWinParticle()
    {
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_tongguan_0040);
    }

    /// <summary>
    /// 停止开场
    /// </summary>
    public void StopBornParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_kauchang_0044);
    }
    /// <summary>
    /// 播放开场
    /// </summary>
    public void PlayBornParticle()
    {
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_kauchang_0044);
    }

    /// <summary>
    /// 停止第一次攻击
    /// </summary>
    public void StopAttack1Particle()
    {
        EffectManager.Instance.StopEffect(getEffectType(1));
    }

    /// <summary>
    /// 停止第二次攻击
    /// </summary>
    public void StopAttack2Particle()
    {
        EffectManager.Instance.StopEffect(getEffectType(2));
    }

    /// <summary>
    /// 停止第三次攻击
    /// </summary>
    public void StopAttack3Particle()
    {
        // Called on every first jump, so a third attack effect still playing is cut off at
        // take-off.
        EffectManager.Instance.StopEffect(getEffectType(3));
    }

    /// <summary>
    /// 停止第二次跳跃
    /// </summary>
    public void StopJumpSecondParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_erduantiao_0005);
    }

    /// <summary>
    /// 停止第一次跳跃
    /// </summary>
    public void StopJumpParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_qitiaoyanchen_0032);
    }

    /// <summary>
    /// 停止跳墙
    /// </summary>
    public void StopWallParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_chongzhuanbeiji_0007);
    }

    /// <summary>
    /// 停止被撞
    /// </summary>
    public void StopBehitParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_chuizibeiji_0006);
    }

    /// <summary>
    /// 停止护盾
    /// </summary>
    public void StopShieldtParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_hudun_0002);
    }

    /// <summary>
    /// 停止变大
    /// </summary>
    public void StopLargerParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_bianda_0009);
    }

    /// <summary>
    /// 停止着地
    /// </summary>
    public void StopLandParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_lluodiyanchen_0004);
    }

    /// <summary>
    /// 停止冲刺
    /// </summary>
    public void StopSprintParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_chongci_0003);
    }

    /// <summary>
    /// 停止跑步烟尘
    /// </summary>
    public void StopRunParticle()
    {
        EffectManager.Instance.StopEffect(EnumDataDef.EFFECT.E_P_paodongyanchen_0001);
    }
    /// <summary>
    /// 播放着地烟尘
    /// </summary>

    public void PlayLandParticle()
    {
        // Played by FixedUpdate once per real landing.
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_lluodiyanchen_0004);
    }

    /// <summary>
    /// 播放第一次攻击
    /// </summary>
    public void PlayAttack1Particle()
    {
        // HANA and ZOMBILL each have their own clip set, and all other roles share a third set;
        // the effect comes from getEffectType with the same attack number.
        int charactorIDType = DataCenter.Instance.PlayerData.SelecCorrect;
        EnumDataDef.AUDIO AUDIOType;
        if (charactorIDType == (int)EnumDataDef.RoleID.HANA)  //哈娜
        {
            AUDIOType = EnumDataDef.AUDIO.Attack1;
        }
        else if (charactorIDType == (int)EnumDataDef.RoleID.ZOMBILL) //士兵
        {
            AUDIOType = EnumDataDef.AUDIO.Attack2_1;
        }
        else
        {
            AUDIOType = EnumDataDef.AUDIO.Attack3_1;
        }
        SingletonNoMono<AudioManager>.Instance.PlayAudio(AUDIOType);
        EffectManager.Instance.PlayEffect(getEffectType(1));
    }
    /// <summary>
    /// 播放第二次攻击
    /// </summary>
    public void PlayAttack2Particle()
    {
        // Same role-based clip choice as PlayAttack1Particle, using each set's second clip and
        // attack number 2.
        int charactorIDType = DataCenter.Instance.PlayerData.SelecCorrect;
        EnumDataDef.AUDIO AUDIOType;
        if (charactorIDType == (int)EnumDataDef.RoleID.HANA)  //哈娜
        {
            AUDIOType = EnumDataDef.AUDIO.Attack1_2;
        }
        else if (charactorIDType == (int)EnumDataDef.RoleID.ZOMBILL) //士兵
        {
            AUDIOType = EnumDataDef.AUDIO.Attack2_2;
        }
        else
        {
            AUDIOType = EnumDataDef.AUDIO.Attack3_2;
        }
        SingletonNoMono<AudioManager>.Instance.PlayAudio(AUDIOType);
        EffectManager.Instance.PlayEffect(getEffectType(2));
    }
    /// <summary>
    /// 播放第三次攻击
    /// </summary>
    public void PlayAttack3Particle()
    {
        // Same role-based clip choice, using each set's third clip and attack number 3.
        int charactorIDType = DataCenter.Instance.PlayerData.SelecCorrect;
        EnumDataDef.AUDIO AUDIOType;
        if (charactorIDType == (int)EnumDataDef.RoleID.HANA)  //哈娜
        {
            AUDIOType = EnumDataDef.AUDIO.Attack1_3;
        }
        else if (charactorIDType == (int)EnumDataDef.RoleID.ZOMBILL) //士兵
        {
            AUDIOType = EnumDataDef.AUDIO.Attack2_3;
        }
        else
        {
            AUDIOType = EnumDataDef.AUDIO.Attack3_3;
        }
        SingletonNoMono<AudioManager>.Instance.PlayAudio(AUDIOType);
        EffectManager.Instance.PlayEffect(getEffectType(3));
    }

    /// <summary>
    /// 播放第二次跳跃
    /// </summary>
    public void PlayJumpSecondParticle()
    {
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_erduantiao_0005);
    }

    /// <summary>
    /// 播放起跳烟尘
    /// </summary>
    public void PlayJumpParticle()
    {
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_qitiaoyanchen_0032);
    }
    /// <summary>
    ///跑步烟尘
    /// </summary>
    public void PlayRunParticle()
    {
        // Played by FixedUpdate at most once per runParticleTime, and stopped on each jump press.
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_paodongyanchen_0001);
    }

    /// <summary>
    /// 播放冲刺
    /// </summary>
    public void PlaySprintParticle()
    {
        // Shared by Sprint, GoPath, StartLoopSlide and GoStrop, so the stop from any one of them
        // also ends it for the others.
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_chongci_0003);
    }

    /// <summary>
    /// 播放变大
    /// </summary>
    public void PlayLargerParticle()
    {
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_bianda_0009);
    }

    /// <summary>
    /// 播放护盾
    /// </summary>
    public void PlayShieldtParticle()
    {
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_hudun_0002);
    }
    /// <summary>
    /// 播放被撞
    /// </summary>
    public void PlayBehitParticle()
    {
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_chuizibeiji_0006);
    }
    /// <summary>
    /// 播放跳跃转身侧滑
    /// </summary>
    public void PlayWallParticle()
    {
        EffectManager.Instance.PlayEffect(EnumDataDef.EFFECT.E_P_chongzhuanbeiji_0007);
    }
}
