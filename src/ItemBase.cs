using UnityEngine;
using DG.Tweening;

/// <summary>
/// Base of everything a section puts on the road, pick-ups and obstacles alike: its id in the data tables
/// and whether it is flying to the player (the player stops that flight when it takes the item).
/// </summary>
public class ItemBase : MonoBehaviour
{
    public int id;

    public bool isUseAbsorbing = false;

    /// <summary>
    /// Set when a section has placed and initialised it; that section gives it back to ItemsPool when it is
    /// recycled. Cleared whenever the item is hidden or despawned.
    /// </summary>
    protected bool isPlacedBySection = false;

    /// <summary>
    /// Called by the section after it has placed the item.
    /// </summary>
    public virtual void Init()
    {
        isUseAbsorbing = false;
        isPlacedBySection = true;
        PlayItemAnimation();
    }

    /// <summary>
    /// The player touched it: a plain item just leaves the road.
    /// </summary>
    public virtual void GetItem()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns slowly on the spot while it waits on the road.
    /// </summary>
    public virtual void PlayItemAnimation()
    {
        transform.DOKill(false);
        transform.DOLocalRotate(transform.localEulerAngles + new Vector3(0f, 90f, 0f), 0.5f).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
    }

    void OnDisable()
    {
        isPlacedBySection = false;
        isUseAbsorbing = false;
    }
}
