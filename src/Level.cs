/*
 * Drives one level button on the level-select map. SetLevelItem reads the player's star count,
 * unlock progress and the level's unlock kind for a given level number, then sets the lock sprite,
 * key cost, branches and up to three stars. Awake must run first, because it caches the child
 * objects that SetLevelItem writes to. On click, the handler compares the level with the unlock
 * progress captured by SetLevelItem. By unlock kind and star count, it then shows a tip, an unlock
 * panel, or the level info panel together with Common2Panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;

public class Level : MonoBehaviour {

	private Text m_tLevelName;
	private GameObject UnlockKey;
	private Text UnlockKeyNum;
	private List<GameObject> m_lStars = new List<GameObject>();
	private LevelRoleDataStruct m_liLevelItem;
	private Button m_BtnLevel;
	/// <summary>
	/// Level number this button stands for; SetLevelItem overwrites the default of 1.
	/// </summary>
	private int m_iIndex = 1;
	public Sprite UnlockImage;
	public Sprite LockImage;
	private Image ShowImage;
	private int m_starNum;
	private GameObject branches;

	/// <summary>
	/// Snapshot of PlayerData.curUnlockPass taken in SetLevelItem; the click handler compares
	/// against this copy, not a fresh read.
	/// </summary>
	private int curUnlockPass = 1;
	/// <summary>
	/// Unlock kind from LevelPassData.GetUnlock; the click handler branches on 1, on 2 and on any
	/// other value.
	/// </summary>
	private int m_bLocked;

	void Awake() {
		ShowImage = this.GetComponent<Image>();
		GameObject star = null;
		// Children are looked up by exact name; a missing child makes the .gameObject or
		// GetComponent access throw, so the prefab hierarchy must keep these names.
		UnlockKey = transform.FindChild ("UnlockKey").gameObject;
		UnlockKeyNum = UnlockKey.transform.FindChild ("Num").GetComponent (typeof(Text)) as Text;
		branches = transform.Find ("Branches").gameObject;
		// Stars are stored in order 0, 1, 2 so that SetLevelItem can show star k when the count
		// exceeds k.
		star = this.transform.FindChild("StarImg_0").gameObject;
		m_lStars.Add(star);
		star = this.transform.FindChild ("StarImg_1").gameObject;
		m_lStars.Add (star);
		star = this.transform.FindChild ("StarImg_2").gameObject;
		m_lStars.Add (star);
		m_tLevelName = transform.FindChild("LevelNameText").GetComponent<Text>();
		m_BtnLevel = this.GetComponent<Button> ();
		this.GetComponent <Image>().SetNativeSize();
	}
	
	// Use this for initialization
	void Start () {
		// Clicks are routed through EventTriggerListener rather than Button.onClick.
		EventTriggerListener.Get(m_BtnLevel.gameObject).onClick = BTN_OpenLevelInfo_OnClick;
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Shows a tip alert asking the player to clear level curPass first.
	/// </summary>
	void ShowPassTips(int curPass) {
		StringBuilder sb = new StringBuilder ();
		sb.Append ("请通关第 ");
		sb.Append (curPass.ToString());
		sb.Append (" 关");
		AlertData data = new AlertData();
		data = new AlertData();
		data.AlertType = EnumDataDef.AlertType.Tip;
		data.Content = sb.ToString();
		SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, data);
	}
	//初始化关卡的显示内容
	void SetLevelIndex(int iLevelIndex = 1) {
		StringBuilder sb = new StringBuilder ();
		sb.Append (iLevelIndex.ToString());
		m_tLevelName.text = sb.ToString();
	}
	public void SetLevelItem(int i){
		m_iIndex = i;
		// PassInfo holds the star count per level; the click handler treats -1 as not yet passed.
		m_starNum = DataCenter.Instance.PlayerData.PassInfo [i];
		curUnlockPass = DataCenter.Instance.PlayerData.curUnlockPass;
		m_bLocked = LevelPassData.Instance.GetUnlock (i);
		// For key-unlocked levels up to the unlock progress, the consumption item is read as
		// item:amount and only the part after the first colon is shown, so the string needs at
		// least one colon. The key icon stays visible only while the star count is below zero.
		if (m_bLocked == 1 && i <= curUnlockPass) {
			string[] needProps = LevelPassData.Instance.GetUnlockConsumptionItem (i).Split (':');
			UnlockKeyNum.text = "x " + needProps [1];
			UnlockKey.SetActive (m_starNum < 0);
		}
		SetLevelIndex (i);

		// Levels beyond the unlock progress get the lock sprite; with curUnlockPass 5, level 6 is
		// locked and level 5 is not.
		if (curUnlockPass < m_iIndex) {
			ShowImage.overrideSprite = LockImage;
		} else {
			ShowImage.overrideSprite = UnlockImage;
		}

		branches.SetActive (m_starNum > 0);
		// Star k shows when the count exceeds k: a count of 2 lights stars 0 and 1, while -1 or 0
		// lights none and also hides the branches.
		m_lStars [0].SetActive (0 < m_starNum);
		m_lStars [1].SetActive (1 < m_starNum);
		m_lStars [2].SetActive (2 < m_starNum);
	}

	private void BTN_OpenLevelInfo_OnClick(GameObject go)
	{
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button2);
		// Levels past the captured unlock progress only show a tip naming the progress level.
		if (curUnlockPass < m_iIndex) {
			ShowPassTips (curUnlockPass);
			return;
		}
		int starNum = -1;
		//判断状态
		PlayerData playerData = DataCenter.Instance.PlayerData;
		// The star count is re-read at click time, while m_bLocked and curUnlockPass come from the
		// last SetLevelItem call.
		starNum = playerData.PassInfo [m_iIndex];
		if (m_bLocked == 1) {
			// An unplayed key level stores itself in curUnlockPass and opens the key unlock panel;
			// a played one opens the level info panel in Chase mode.
			if (starNum == -1) {
				DataCenter.Instance.PlayerData.curUnlockPass = m_iIndex;
				AlertData data = new AlertData();
				data.AlertType = EnumDataDef.AlertType.UnLockKey;
				SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.UnlockKeyPanel, null, data);
				SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel, null, null);
			}
			else {
				DataCenter.Instance.PlayerData.curGameLevel = m_iIndex;
				DataCenter.Instance.PlayerData.curGameMode = EnumDataDef.GameMode.Chase;
				SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.LevelInfoPanel, null, null);
				SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel, null, null);
			}
		}
		else if (m_bLocked == 2) {
			if (starNum == -1) {
				// Kind 2, unplayed: owning role id 1 lets the player in directly; otherwise this
				// level is stored as curUnlockPass and the unlock level panel opens.
				bool bp = DataCenter.Instance.PlayerData.RoleIdDic.ContainsKey(1);
				if(bp == true){
					DataCenter.Instance.PlayerData.curGameLevel = m_iIndex;
					DataCenter.Instance.PlayerData.curGameMode = EnumDataDef.GameMode.Chase;
					SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.LevelInfoPanel, null, null);
					SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel, null, null);
				}else{
					DataCenter.Instance.PlayerData.curUnlockPass = m_iIndex;
					SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.UnlockLevelPanel, null, null);
					SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel, null, null);
				}
			}
			else {
				DataCenter.Instance.PlayerData.curGameLevel = m_iIndex;
				DataCenter.Instance.PlayerData.curGameMode = EnumDataDef.GameMode.Chase;
				
				SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.LevelInfoPanel, null, null);
				SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel, null, null);
			}
		}
		else {
			// Any other unlock kind opens the level directly and advances the tutorial to its
			// StartLevel step.
			DataCenter.Instance.PlayerData.curGameLevel = m_iIndex;
			DataCenter.Instance.PlayerData.curGameMode = EnumDataDef.GameMode.Chase;
			
			SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.LevelInfoPanel, null, null);
			SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel, null, null);
			// Tutorial
			MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.StartLevel);
		}
	}
}
