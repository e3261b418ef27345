/*
 * GetItem plays a sound, adds one badge and widens this prop's trigger sphere without calling the
 * base GetItem. For the next 0.1 seconds OnTriggerEnter replaces each nearby obstacle with a
 * pooled SliverProp that flies toward the player. After that the badge goes back to the ItemsPool.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using PathologicalGames;

/// <summary>
/// 马蹄铁
/// </summary>
public class BadgeProp : PropsBase {

    public override void GetItem()
    {
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin);
        GameData.Instance.curBadgeNum++;

        ChangeItem();
    }
    /// <summary>
    /// 道具被抓取后 变成银子的动画
    /// </summary>
    void ChangeItem()
    {
        SphereCollider sphereCollider = GetComponent<SphereCollider>();
        // The 8-unit radius is what lets OnTriggerEnter below reach the obstacles around the
        // badge.
        sphereCollider.radius = 8f;
        transform.Translate(new Vector3(0.01f, 0.01f, 0f));
        // Invoke finds Recycle by name, and the 0.1 second delay is the whole time the widened
        // sphere can convert obstacles.
        Invoke("Recycle", 0.1f);

    }
    void Recycle()
    {
        if (pool == null)
        {
            pool = PoolManager.Pools["ItemsPool"];
        }
        pool.Despawn(transform);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item") && col.transform.parent != null && col.transform.parent.gameObject.GetComponent<ObstacleBase>() !=null)
        {
            if (pool == null)
            {
                pool = PoolManager.Pools["ItemsPool"];
            }
            Vector3 generatepoint = col.transform.parent.position;
            Transform parent = col.transform.parent.parent;
            // The obstacle's position and its parent are read before despawning, so the silver
            // prop takes the same place in the same hierarchy.
            pool.Despawn(col.transform.parent);
            
            Transform trans = pool.Spawn("SliverProp");
            trans.parent = parent;
            trans.position = generatepoint;
            trans.GetComponent<PropsBase>().UseAbsorbAnim(PlayerController.Instance.transform, 0.4f);
        }
    }
    IEnumerator UseAbsorb(Transform coinTrans)
    {
        Debug.Log("UseAbsorb");
        yield return new WaitForSeconds(0.3f);
        coinTrans.GetComponent<PropsBase>().UseAbsorbAnim(PlayerController.Instance.transform, 0f);
    }
}
