/*
 * GetItem runs the base handling, plays a sound, shields the player for this id's configured
 * duration, counts the shield and shows the default effect.
 */
using UnityEngine;

public class ShieldProp : PropsBase {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public override void GetItem()
    {
        base.GetItem();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin2);
        float duration = PropData.Instance.GetTime(id);

        PlayerController.Instance.Shield(duration);
        DataCenter.Instance.GameData.curShieldNum++;
        ItemEffect.Instance.PlayItemEffect(gameObject.transform.position);
    }
    /// <summary>
    /// Overridden with an empty body, so the shield plays no item animation.
    /// </summary>
    public override void PlayItemAnimation()
    {

    }
}
