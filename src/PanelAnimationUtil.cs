using UnityEngine;
using DG.Tweening;

/// <summary>
/// The press (or show) animation of a button or panel: it shrinks a little and springs back. The id
/// keys the tween, so pressing again restarts it from the rest scale.
/// </summary>
public class PanelAnimationUtil
{
    /// <summary>
    /// Runs on unscaled time, so menus answer while the game's time is frozen.
    /// </summary>
    public static void PlayShowAnimation(Transform trans, string id)
    {
        Play(trans, id).SetUpdate(true);
    }

    /// <summary>
    /// In-run buttons follow the game's time.
    /// </summary>
    public static void PlayShowAnimation_Game(Transform trans, string id)
    {
        Play(trans, id);
    }

    private static Tweener Play(Transform trans, string id)
    {
        // Completing a running tween first puts the scale back at rest before it is read.
        DOTween.Kill(id, true);
        float scale = trans.localScale.x;
        trans.localScale = Vector3.one * scale * 0.9f;
        return trans.DOScale(scale, 0.15f).SetEase(Ease.OutBack).SetId(id);
    }
}
