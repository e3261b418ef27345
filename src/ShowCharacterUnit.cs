/*
 * Renders a character model into a RawImage through a RenderTextureManager setup. Init must run
 * first: it creates the prefab root and texture and binds the texture to the RawImage.
 * SwitchCharacter maps an id to a model, hides the previous one, reuses or loads the new one, and
 * sets its animator state. Destroy hands the id back to the manager.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// RenderTexture RawImage使用范例
/// </summary>
public class ShowCharacterUnit
{
    /// <summary>
    /// 渲染模型需要的资源路径
    /// </summary>
    private const string PREFAB_PATH = "Prefabs/UI/RenderTextureRoot/RenderTexRoot";

    private const string CHAR_PATH = "Prefabs/GameScene/Characters/";

    /// <summary>
    /// RenderTexObj
    /// </summary>
    private RenderTexObj mRenderObj;
    public RenderTexObj pRenderObj
    {
        get { return mRenderObj; }
    }
    /// <summary>
    /// 预设绑定对象
    /// </summary>
    private GameObject mRenderRoot;
    public GameObject pRenderRoot
    {
        get { return mRenderRoot; }
    }

    private GameObject mCurrentShowObj;

    public void Init(RawImage raw,int texWidth, int texHeight)
    {
        mRenderObj = RenderTextureManager.Instance.CreateRenderTexObjByPrefabObjNoCam(PREFAB_PATH, texWidth, texHeight, out mRenderRoot);
        raw.texture = mRenderObj.pRenderTexture;
    }

    public void SwitchCharacter(int charId, string modState)
    {
        // Nothing happens before Init has created the root.
        if (null == mRenderRoot)
        {
            return;
        }
        // 切换模型
        string charName = string.Empty;

        // Only ids 101, 201 and 301 map to a model; any other id leaves the name empty.
        switch (charId) {
            case 101:
                charName = "M_hana";
                break;
            case 201:
                charName = "M_zbdimo";
                break;
            case 301:
                charName = "M_Zomkong";
                break;
        }

        if(null != mCurrentShowObj)
        {
           mCurrentShowObj.SetActive(false); 
        }
        
        // A model already loaded sits at <name>/<name> under the root, so it is reused instead of
        // loaded again.
        Transform t = mRenderRoot.transform.Find(charName + "/" + charName);
        if (null == t)
        {
            GameObject go =  GameObject.Instantiate(Resources.Load<GameObject>(CHAR_PATH + charName));
            go.name = charName;
            LayerHelper.SetLayer(go, LayerMask.NameToLayer("Character"));
            t = go.transform;
            // The new model is parented to the holder child with the same name, and its local
            // transform is reset.
            t.parent = mRenderRoot.transform.Find(charName);
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }

        mCurrentShowObj = t.gameObject;
        mCurrentShowObj.SetActive(true);

        Animator animator = mCurrentShowObj.GetComponent<Animator>();

        // A non-null state other than IsShow turns IsShow off, sets that state's bool and turns
        // the model to 90° about y. Otherwise IsShow is turned on and the model faces 180°.
        if (modState != null && modState != "IsShow")
        {
            animator.SetBool("IsShow", false);
            animator.SetBool(modState, true);
            animator.transform.eulerAngles = new Vector3(0, 90, 0);
        }
        else
        {
            animator.SetBool("IsShow", true);
            animator.transform.eulerAngles = new Vector3(0, 180, 0);
        }

    }

    /// <summary>
    /// 销毁释放资源
    /// </summary>
    public void Destroy()
    {
        if(mRenderObj != null)
        {
            RenderTextureManager.Instance.DestroyRenderObj(mRenderObj.pId);
        }
        mRenderObj = null;
        mCurrentShowObj = null;
        mRenderRoot  =null;
    }
}
