using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Base of every UI panel. UIManager_old instantiates Prefabs/UI/&lt;UI_NAME&gt;, calls OnCreate then
/// Init (and SetStateData with any data), shows it again with Init and hides it with Hide.
/// The descendants named *_Txt, *_Img and *_Btn are gathered by name into TxtDic, ImgDic and
/// ButtonDic, and a click on a *_Btn goes to OnButtonDown once, through its EventTriggerListener;
/// a nested panel keeps its own descendants. Several panels override OnCreate without calling base,
/// so the gathering runs on the first of OnCreate and Init. Panels without a script of their own
/// use this class, and their Back_Btn closes them.
/// </summary>
public class UIBoxBase : MonoBehaviour
{
    protected Dictionary<string, Text> TxtDic = new Dictionary<string, Text>();

    protected Dictionary<string, Image> ImgDic = new Dictionary<string, Image>();

    protected Dictionary<string, Button> ButtonDic = new Dictionary<string, Button>();

    private bool mIsCollected = false;

    public virtual void OnCreate()
    {
        CollectChildren();
    }

    /// <summary>
    /// Shows the panel; runs on every ShowUI.
    /// </summary>
    public virtual void Init()
    {
        CollectChildren();
        gameObject.SetActive(true);
        ShowAnimation();
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        HideAnimation();
        gameObject.SetActive(false);
    }

    public virtual void Back()
    {
        Hide();
    }

    /// <summary>
    /// Receives the data ShowUI was given, after Init; panels that take data override it.
    /// </summary>
    public virtual void SetStateData(object data)
    {
    }

    protected virtual void OnButtonDown(GameObject go)
    {
        if (go.name == "Back_Btn")
        {
            Back();
        }
    }

    protected virtual void ShowAnimation()
    {
        PanelAnimationUtil.PlayShowAnimation(transform, name);
    }

    /// <summary>
    /// Completes a show animation still running, so a hidden panel keeps its rest scale.
    /// </summary>
    protected virtual void HideAnimation()
    {
        DOTween.Kill(name, true);
    }

    /// <summary>
    /// The icon of an item, role head or currency is the sprite named after its id under Image/.
    /// </summary>
    protected Sprite GetSpriteByID(int id)
    {
        return GetSpriteByID(id.ToString());
    }

    protected Sprite GetSpriteByID(string id)
    {
        return MonoSingleton<ImageManager>.Instance.GetImage(id);
    }

    protected void ShowTips(string tips)
    {
        AlertData data = new AlertData();
        data.AlertType = EnumDataDef.AlertType.Tip;
        data.Content = tips;
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, data);
    }

    protected void SafeCheck<T>(T value)
    {
        if (value == null)
        {
            Debug.LogError(typeof(T).Name + " is null in " + name);
        }
    }

    private void CollectChildren()
    {
        if (!mIsCollected)
        {
            mIsCollected = true;
            CollectChildren(transform);
        }
    }

    private void CollectChildren(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (null != child.GetComponent<UIBoxBase>())
            {
                continue;
            }
            string childName = child.name;
            // The first of several children with one name is the one kept.
            if (childName.EndsWith("_Txt") && !TxtDic.ContainsKey(childName))
            {
                TxtDic.Add(childName, child.GetComponent<Text>());
            }
            else if (childName.EndsWith("_Img") && !ImgDic.ContainsKey(childName))
            {
                ImgDic.Add(childName, child.GetComponent<Image>());
            }
            else if (childName.EndsWith("_Btn"))
            {
                if (!ButtonDic.ContainsKey(childName))
                {
                    ButtonDic.Add(childName, child.GetComponent<Button>());
                }
                EventTriggerListener.Get(child.gameObject).onClick = OnButtonDown;
            }
            CollectChildren(child);
        }
    }
}
