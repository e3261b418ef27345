// Replacement for DOTween's Ease enum (DG.Tweening): the eases the game names, plus OutQuad, DOTween's default.
namespace DG.Tweening
{
    public enum Ease
    {
        OutQuad,
        Linear,
        InExpo,
        OutBack,
        InOutElastic
    }
}
