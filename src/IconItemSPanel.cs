using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The icon of one item: Init shows the sprite of Mdata.Id on this object's Image.
/// </summary>
public class IconItemSPanel : MonoBehaviour
{
    public IconItemStruct Mdata = new IconItemStruct();

    public virtual void Init()
    {
        Image icon = GetComponent<Image>();
        if (null != icon)
        {
            icon.overrideSprite = MonoSingleton<ImageManager>.Instance.GetImage(Mdata.Id.ToString());
        }
    }
}
