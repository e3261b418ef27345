/*
 * Fills and runs the pre-level dialog for the level stored in PlayerData.curGameLevel. Init
 * rebuilds the drop slot list and calls UIInfo_Init, which writes the level name, pass conditions,
 * recommended power, energy cost, remaining attempts and drop icons from LevelPassData.
 * UIInfo_Init also subscribes to player data and gift changes, and Hide later unsubscribes from
 * them. OnButtonDown handles the start, close, item detail, gift and reset buttons. Starting
 * checks energy and attempts, spends the energy at once and blocks input by disabling the
 * EventSystem; after a one-second Invoke it hides the panel, spends one attempt and loads the game
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

public class LevelInfoPanel : UIBoxBase {

	/// <summary>
	/// Button transforms of the four drop slots, in slot order; their parents are the slot roots
	/// that get shown or hidden.
	/// </summary>
	private List<Transform> m_lDropItemTrans;

	/// <summary>
	/// Drop items in the order their entries parsed successfully; the item detail buttons index
	/// into this list.
	/// </summary>
	private List<GoodDataStruct> goodDataList;
	/// <summary>
	/// Scratch buffer that MakeShowConditionText resets and refills on every call.
	/// </summary>
	private string conditionText = string.Empty;
	private int curGameLevel;

	private ParticleSystem beginParticle;
	private GameObject EventGameObject;

	public override void OnCreate()
	{
		base.OnCreate();
        // Path-based lookup; the start particle must exist under the begin button, or OnCreate
        // throws.
        beginParticle = transform.Find("BeginBtn_Btn/Begin_Effect/E_P_guanka_0057").GetComponent<ParticleSystem>();
		// Scene object found by name; the start flow disables it to block input, and
		// BeginBtnEffect_Function turns it back on.
		EventGameObject = GameObject.Find ("EventSystem");
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public override void Init () {
		base.Init();
		// The old lists are cleared and replaced, so a reopened panel starts with no drop entries
		// left from the previous level.
		if (goodDataList != null) {goodDataList.Clear();}
		if (m_lDropItemTrans != null) {m_lDropItemTrans.Clear();}
		goodDataList = new List<GoodDataStruct>();

		m_lDropItemTrans = new List<Transform>();
		m_lDropItemTrans.Add (transform.Find ("DropRandomPanel/DropItem_List/DropItem001/PropImg001_Btn"));
		m_lDropItemTrans.Add (transform.Find ("DropRandomPanel/DropItem_List/DropItem002/PropImg002_Btn"));
		m_lDropItemTrans.Add (transform.Find ("DropRandomPanel/DropItem_List/DropItem003/PropImg003_Btn"));
		m_lDropItemTrans.Add (transform.Find ("DropRandomPanel/DropItem_List/DropItem004/PropImg004_Btn"));
        // The start particle stays off until the begin button is pressed.
        beginParticle.gameObject.SetActive(false);
		SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Prompt);
		UIInfo_Init();
	}
	
	protected override void ShowAnimation()
	{
	}

	protected override void HideAnimation()
	{
	}

	public override void Hide()
	{
		base.Hide();
		SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, 	OnPlayerDataHandler);
		SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.Gift, OnGiftPurchase);
	}

	/// <summary>
	///  界面初始化
	/// </summary>
	public void UIInfo_Init(){
		ImgDic["Background_Img"].gameObject.SetActive(false);
		// The level number comes from PlayerData.curGameLevel, which the level button sets before
		// it opens this panel.
		curGameLevel = DataCenter.Instance.PlayerData.curGameLevel;
		TxtDic["Level_Txt"].text = "第" + curGameLevel + "关";
		// The first condition is fixed text (reach the finish); the second and third are built
		// from the level's condition strings.
		TxtDic["PassCondInfo1_Txt"].text = "跑到终点";
		TxtDic["PassCondInfo2_Txt"].text = MakeShowConditionText(LevelPassData.Instance.GetSecondCondition(curGameLevel));
		TxtDic["PassCondInfo3_Txt"].text = MakeShowConditionText(LevelPassData.Instance.GetThreeStarCon(curGameLevel));
		TxtDic["Suggestion_Txt"].text = "建议战斗力:<color=yellow>"+LevelPassData.Instance.GetFrighting(curGameLevel).ToString()+"</color>";
		TxtDic["Begin_Txt"].text = LevelPassData.Instance.GetConsumeEnergy(curGameLevel).ToString();
		TxtDic["PlayLevelTimeCount_Txt"].text = "挑战次数:今天剩余<color=yellow>" + PlayerData.Instance.ChallengeTimesInfo[curGameLevel] + "</color>次";

		// A condition icon shows only when its text is not empty. One entry of unknown
		// type gives empty text; several give newlines, so the icon shows even if none of their types is known.
		ImgDic["Image2.1_Img"].gameObject.SetActive(!(TxtDic["PassCondInfo2_Txt"].text.Equals(string.Empty)));
		ImgDic["Image3.1_Img"].gameObject.SetActive(!(TxtDic["PassCondInfo3_Txt"].text.Equals(string.Empty)));

		// With no attempts left, the reset button shows the diamond price from GetResetDiamondCost.
		if (PlayerData.Instance.ChallengeTimesInfo[curGameLevel] <= 0){
			ButtonDic["Reset_Btn"].gameObject.SetActive(true);
			TxtDic["diagond_Txt"].text = GetResetDiamondCost() + "重置";
		}else{
			ButtonDic["Reset_Btn"].gameObject.SetActive(false);
		}
		LoadShowDropItemSprite(LevelPassData.Instance.GetDropItem(curGameLevel));
		// This watch and the Gift watch below are both removed in Hide.
		SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, 	OnPlayerDataHandler);
		//按钮
		ButtonDic ["Upower_Btn"].gameObject.SetActive (!(DataCenter.Instance.PlayerData.Hana && DataCenter.Instance.PlayerData.Zombill));


		SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.Gift, OnGiftPurchase);
	}
    /// <summary>
    /// 挑战次数显示
    /// </summary>
    /// <param name="param">Parameter.</param>
	private void OnPlayerDataHandler(object param)
	{
		// Refreshes the remaining attempt count; this handler only hides the reset button once
		// attempts rise above zero and never shows it.
		TxtDic["PlayLevelTimeCount_Txt"].text = "挑战次数:今天剩余<color=yellow>" + PlayerData.Instance.ChallengeTimesInfo[curGameLevel] + "</color>次";
		if (PlayerData.Instance.ChallengeTimesInfo[curGameLevel] <= 0){
		}else{
			ButtonDic["Reset_Btn"].gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Reads the reset cost as type:amount and returns the amount only when there are exactly two
	/// fields and the type is "9". For example, "9:50" gives "50", while "3:50" or "50" gives "0".
	/// </summary>
	public string GetResetDiamondCost(){
		string [] resetConsume = LevelPassData.Instance.GetResetConsume(curGameLevel).Split(':');
		if (resetConsume.Length == 2 && resetConsume[0] == "9") {
			return resetConsume[1]; 
		}
		return "0";
	}
	/// <summary>
	///  关闭界面
	/// </summary>
	public void Close_OnClock(){
		SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.LevelInfoPanel);
	}

	/// <summary>
	/// 确定按钮的特效
	/// </summary>
	private void BeginBtnEffect(){
		// Same checks as the begin button, but with a flat energy threshold of 1; it shows the
		// particle and schedules the same delayed start without spending energy.
		if (DataCenter.Instance.PlayerData.PhysicalNum < 1) {
			ShowTips(UILanguage.Physics_Unenough);
			return;
		}
		if (PlayerData.Instance.ChallengeTimesInfo[curGameLevel] < 1)
        {// 挑战次数不足
            ShowTips(UILanguage.Challenge_Tip);
            return;
		}
        beginParticle.gameObject.SetActive(true);
		Invoke("BeginBtnEffect_Function",1.0f);
	}
	/// <summary>
	/// 确定按钮的特效
	/// </summary>
	private void BeginBtnEffect_Function(){
		// Runs one second after start: it hides the panel, spends one attempt, restores input and
		// loads GameScreen. The energy was already taken in OnButtonDown.
		this.gameObject.SetActive (false);
		PlayerData.Instance.ChallengeTimesInfo [curGameLevel] -= 1;
		beginParticle.gameObject.SetActive(false);
		SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button4);
		SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.SelectPanel);
		EventGameObject.gameObject.SetActive (true);
		MonoSingleton<GameSceneManager>.Instance.LoadScene("GameScreen");
	}

	/// <summary>
	/// 按钮点击
	/// </summary>
	/// <param name="go">Go.</param>
	protected override void OnButtonDown(GameObject go) {
		base.OnButtonDown(go);
		SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
		// 确认按钮
		if (go.name == "BeginBtn_Btn") {
			// The background image is turned on before the checks, so it stays on even when a
			// check fails and the panel hides itself.
			ImgDic["Background_Img"].gameObject.SetActive(true);
			// 体力是否满足
			if (DataCenter.Instance.PlayerData.PhysicalNum < LevelPassData.Instance.GetConsumeEnergy(curGameLevel)) {
				this.gameObject.SetActive(false);
				ShowTips(UILanguage.Physics_Unenough);
				return;
			}
			if (PlayerData.Instance.ChallengeTimesInfo[curGameLevel] < 1)
            {// 挑战次数不足
				this.gameObject.SetActive(false);
				ShowTips(UILanguage.Challenge_Tip);
				return;
			}
			//开始按钮特效
			EventGameObject.gameObject.SetActive (false);
            beginParticle.gameObject.SetActive(true);
			PlayerData playerData = DataCenter.Instance.PlayerData;	
			// Energy is taken now, but the attempt only after the delay; PerfectAttackCount is
			// zeroed for the new run.
			playerData.AddOrMinusPhysics(EnumDataDef.ValueOperType.Minus, LevelPassData.Instance.GetConsumeEnergy(curGameLevel));	
			playerData.PerfectAttackCount = 0;
			playerData.curGameMode = EnumDataDef.GameMode.Chase;
			DataCenter.Instance.PlayerData = playerData;	
			Invoke("BeginBtnEffect_Function",1.0f);
			// The tutorial moves to its StartJump step right away, not after the delay.
			MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.StartJump);
		} else if (go.name == "Close_Btn"){ // 取消按钮
			Close_OnClock();
		}else if(go.name == "PropImg001_Btn"){ // 物品详情
			// Num holds the item id parsed from the drop entry; the index is the position in
			// goodDataList.
			AlertUI(goodDataList[0].Num);
		}else if (go.name == "PropImg002_Btn"){ // 物品详情
			AlertUI(goodDataList[1].Num);
		}else if (go.name == "PropImg003_Btn"){ // 物品详情
			AlertUI(goodDataList[2].Num);
		}else if (go.name == "PropImg004_Btn"){ // 物品详情
			AlertUI(goodDataList[3].Num);
		}else if (go.name == "Upower_Btn") { // 升级赚钱
			// Offers the Hana gift first, then the Zombill gift; when both are true nothing
			// happens, which matches the button being hidden.
			if (!DataCenter.Instance.PlayerData.Hana) {
				SingletonNoMono<GiftManager>.Instance.ShowHanaGift ();
			} else if(!DataCenter.Instance.PlayerData.Zombill) {
				SingletonNoMono<GiftManager>.Instance.ShowZomBillGift ();
			}
		}else if (go.name == "Reset_Btn"){ // 是否重置挑战次数
			// GetResetDiamondCost is parsed twice; both reads must give the same price.
			if (DataCenter.Instance.PlayerData.DiamondNum >= int.Parse (GetResetDiamondCost ())) {
				PlayerData playerData = DataCenter.Instance.PlayerData;
				// Paying restores attempts to the level's full count from GetChallengeTimes; a
				// price of 50 with 80 diamonds leaves 30. int.Parse throws if the amount is not
				// numeric.
				DataCenter.Instance.PlayerData.DiamondNum -= int.Parse(GetResetDiamondCost ());
				DataCenter.Instance.PlayerData.ChallengeTimesInfo[curGameLevel] = LevelPassData.Instance.GetChallengeTimes(curGameLevel);
				DataCenter.Instance.PlayerData = playerData;
			} else {
				// Without enough diamonds, the shop opens instead.
				SingletonNoMono<UIManager_old>.Instance.ShowUI (EnumDataDef.UI_NAME.ShopPanel);
			}
		}
	}

	/// <summary>
	/// 按钮点击方法调用
	/// </summary>
	/// <param name="id">Identifier.</param>
	private void AlertUI(int id){
		// Opens the alert panel in item description mode for the given item id.
		AlertData alertData = new AlertData();
		alertData.AlertType = EnumDataDef.AlertType.GoodDes;
		alertData.Id = id;
		SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel,null,alertData);
	}
	/// <summary>
	/// 拼接字符串
	/// </summary>
	/// <returns>The show condition text.</returns>
	/// <param name="condition">Condition.</param>
	private string MakeShowConditionText(string condition){
		// Entries are split on '|' and their fields on ':'. For example, "1:20|3:5000" yields the
		// kill line for 20, a newline, then the score line for 5000. Entries that are empty, too
		// short, non-numeric or of a type other than 1 to 3 add no text.
		conditionText = string.Empty;
		string[] entries =  condition.Split('|');
		for (int i = 0; i < entries.Length; i++) {
			if (i > 0) {
				conditionText = conditionText + "\n";
			}
			if (!string.IsNullOrEmpty(entries[i])) {
                string[] fields = entries[i].Split(':');
                int eType = -1;
                int iCount = -1;
                if (fields.Length >= 2 && int.TryParse(fields[0], out eType) && int.TryParse(fields[1], out iCount))
                {
                    switch (eType)
                    {
                        case 1:
                            conditionText = conditionText + "至少杀怪<color=yellow>" + iCount + "</color>只";
                            break;
                        case 2:
                            conditionText = conditionText + "至少收集材料<color=yellow>" + iCount + "</color>个";
                            break;
                        case 3:
                            conditionText = conditionText + "至少得分<color=yellow>" + iCount + "</color>分";
                            break;
                    }
                }
			}
		}
		return conditionText;
	}


	/// <summary>
	/// 显示道具图片
	/// </summary>
	/// <param name="dropItem">Drop item.</param>
	private void LoadShowDropItemSprite(string dropItem){
		// An empty drop string returns before any slot is touched, so the slots keep whatever
		// state they had.
		if (string.IsNullOrEmpty (dropItem)) {
			return;
		}
        string[] dropItemArray = dropItem.Split('|');
        int itemId = -1;
		// The loop runs only when the entry count fits the four slots. With five or more entries
		// nothing is filled, and since the hiding below also needs fewer entries than slots, no
		// slot changes at all.
		for (int i = 0; i < dropItemArray.Length && dropItemArray.Length <= m_lDropItemTrans.Count; i++) {
			m_lDropItemTrans[i].parent.gameObject.SetActive(true);
			string[] itemFields =  dropItemArray[i].Split(':');
            if (itemFields.Length >= 2 && int.TryParse(itemFields[0], out itemId))
            {
                Transform icon = m_lDropItemTrans[i].Find("Icon_Img");
                GoodDataStruct goodData = new GoodDataStruct();
                // Id records the slot index and Num the item id; the icon sprite is loaded from
                // the same id text, and the count label is cleared.
                goodData.Id = i;
                goodData.Num = int.Parse(itemFields[0]);
                goodDataList.Add(goodData);
                icon.GetComponent<Image>().overrideSprite = GetSpriteByID(itemFields[0]);
                icon.GetComponentInChildren<Text>().text = string.Empty;
            }
		}
		// Slots beyond the drop count are hidden by their parent; a filled slot turns its parent on again.
		if (dropItemArray.Length < m_lDropItemTrans.Count) {
			for (int i = dropItemArray.Length; i < m_lDropItemTrans.Count; i++) {
				m_lDropItemTrans[i].parent.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Re-evaluates the upgrade button after a gift change, using the same rule as UIInfo_Init.
	/// </summary>
	private void OnGiftPurchase(object param) {
		ButtonDic ["Upower_Btn"].gameObject.SetActive (!(DataCenter.Instance.PlayerData.Hana && DataCenter.Instance.PlayerData.Zombill));
	}
}
