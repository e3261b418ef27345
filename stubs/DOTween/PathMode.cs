// Replacement for DOTween's PathMode enum (DG.Tweening): paths move freely in 3D.
namespace DG.Tweening
{
    public enum PathMode
    {
        Full3D
    }
}
