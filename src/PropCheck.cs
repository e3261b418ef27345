/**
 * @Desc 道具检测碰撞
 */

using UnityEngine;

/// <summary>
/// Collects a coin: on a hit by the Player-tagged collider it plays the coin sound, adds scoreValue
/// to the shared score, spawns a short-lived effect and destroys itself.
/// </summary>
public class PropCheck : MonoBehaviour {
    private CapsuleCollider capsuleCollider;
    public GameObject effectHit;
    public int scoreValue = 10;
    private void Awake () {
        // Registers the coin sound under a single key: the first coin to register holds that
        // entry, and the first to be destroyed removes it, so a hit coin registers again.
        SingletonNoMono<AudioManager>.Instance.RegisterAudio (EnumDataDef.AUDIO.Coin, this.transform, false, false);
    }

    /// <summary>
    /// Removes the coin sound key when any coin is destroyed, whether or not this coin registered
    /// it.
    /// </summary>
    private void OnDestroy () {
        SingletonNoMono<AudioManager>.Instance.RemoveAudio (EnumDataDef.AUDIO.Coin);
    }

    private void OnTriggerEnter (Collider col) {
        Debug.Log ("PropCheck.OnTriggerEnter");
        // Colliders without the Player tag are ignored.
        if (col.CompareTag ("Player")) {
            HitCoin ();
        }
    }
    private void HitCoin () {

        // Registers again before playing, because an earlier coin's destruction may have removed
        // the entry.
        SingletonNoMono<AudioManager>.Instance.RegisterAudio (EnumDataDef.AUDIO.Coin, this.transform, false, false);
        SingletonNoMono<AudioManager>.Instance.PlayAudio (EnumDataDef.AUDIO.Coin);
        ScoreManager.score += scoreValue;
        // effectHit must be assigned, since it is instantiated without a check.
        initEffect (effectHit);


        if (this.gameObject != null) {
            GameObject.Destroy (this.gameObject);
        }
    }

    private void initEffect (GameObject prefab) {
        // 初始化补给丸效果
        GameObject effect = (GameObject) Instantiate (prefab, this.transform.position, Quaternion.identity);
        // The spawned effect has no parent, so its local position is its world position, and this
        // raises it 0.5 units above the coin.
        effect.transform.localPosition = new Vector3 (effect.transform.localPosition.x, effect.transform.localPosition.y + 0.5f, effect.transform.localPosition.z);
        // The effect is destroyed after one second whatever it is still doing.
        Destroy (effect, 1.0f);
    }

    void MoveTo1 (object pro) {
        // Instantiate copies the whole object, this component included, so the copy's Awake
        // registers the coin sound too.
        GameObject copy = (GameObject) Instantiate (this.gameObject, this.gameObject.transform.position + new Vector3 (0, 1, 0), Quaternion.identity);
        // Moves the copy at most 0.5 units toward a fixed point, and only once, since this runs a
        // single time.
        copy.transform.position = Vector3.MoveTowards (copy.transform.position, new Vector3 (0.6f, 6.7f, 8), 0.5f);
    }

    private void OnTriggerExit (Collider col) {

    }
}
