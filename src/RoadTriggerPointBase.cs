/**
 * @Desc 道路触发点基类
 */

using UnityEngine;


public class RoadTriggerPointBase : MonoBehaviour {

	/// <summary>
	/// Both hooks do nothing here, so subclasses that call the base versions lose nothing.
	/// </summary>
	public virtual void TriggerPointEnter(Collider col){

	}
	public virtual void TriggerPointExit(Collider col){

	}
}
