/*
 * Starts the Animator state named in spilyAnimationState. GetItem counts every touch, but only
 * without a shield does it hit the player and apply this id's hurt.
 */
using UnityEngine;

//刺球动画实现
public class SpikyBallObs : ObstacleBase {

    public string spilyAnimationState;
	// Use this for initialization
	void Start () {
	    Animator animator = GetComponent<Animator>();
        animator.Play(spilyAnimationState);
	}

    public override void GetItem()
    {
        base.GetItem();
        GameData.Instance.curBeHitSpikyNum++;

        if (!PlayerController.Instance.isShield)
        {
            PlayerController.Instance.TouchObstacle(true);
            MonoSingleton<DataCalculate>.Instance.AddValueByMonsterID(id);
        }
        
    }

}
