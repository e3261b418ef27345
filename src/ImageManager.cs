using UnityEngine;

public class ImageManager : MonoSingleton<ImageManager> {
    public override void Init()
    {
    }

    public Sprite GetImage(string name)
    {
        Sprite item_Sprite = Resources.Load<Sprite>("Image/" + name);
        return item_Sprite;
    }
}
