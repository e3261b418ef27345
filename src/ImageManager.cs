/*
 * Loads sprites by name from the Image folder under Unity's Resources, giving null when no asset
 * matches.
 */
using UnityEngine;

public class ImageManager : MonoSingleton<ImageManager> {
    public override void Init()
    {
    }

    public Sprite GetImage(string name)
    {
        return Resources.Load<Sprite>("Image/" + name);
    }
}
