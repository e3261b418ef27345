// Replacement for DOTween's UpdateType enum (DG.Tweening): Fixed tweens advance after each fixed step (the others once a frame).
namespace DG.Tweening
{
    public enum UpdateType
    {
        Fixed
    }
}
