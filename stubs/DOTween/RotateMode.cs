// Replacement for DOTween's RotateMode enum (DG.Tweening): Fast turns each axis the shortest way.
namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast
    }
}
