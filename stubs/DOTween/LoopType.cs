// Replacement for DOTween's LoopType enum (DG.Tweening): Restart (the default), Yoyo, Incremental.
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }
}
