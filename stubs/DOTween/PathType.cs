// Replacement for DOTween's PathType enum (DG.Tweening): the game only draws Catmull-Rom paths.
namespace DG.Tweening
{
    public enum PathType
    {
        CatmullRom
    }
}
