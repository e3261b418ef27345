// Stand-in for DOTween's UpdateType enum (DG.Tweening): Normal tweens advance once a frame, Fixed ones after each fixed step.
namespace DG.Tweening
{
    public enum UpdateType
    {
        Normal,
        Fixed
    }
}
