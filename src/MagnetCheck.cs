/*
 * Passes this transform to UseAbsorbAnim on Item-tagged props entering the trigger.
 */
using UnityEngine;

public class MagnetCheck : MonoBehaviour {

	void OnTriggerEnter(Collider col) {
		if(col.CompareTag("Item")){
			PropsBase p = col.transform.parent.GetComponent<PropsBase>();
			if(p !=  null){
				p.UseAbsorbAnim(transform, 0f);
			}
		}
	}
}
