using UnityEngine;

/// <summary>
/// RenderTexture对象
/// </summary>
public class RenderTexObj 
{
    /// <summary>
    /// RenderTexture的标识ID
    /// </summary>
    private uint mId;

    /// <summary>
    /// 渲染的RenderTexture
    /// </summary>
    private RenderTexture mRenderTexture;

    /// <summary>
    /// 渲染用的相机
    /// </summary>
    private Camera mCamera;

    public uint pId
    {
        get { return mId; }
        set { mId = value; }
    }

    public RenderTexture pRenderTexture
    {
        get { return mRenderTexture; }
        set { mRenderTexture = value; }
    }

    public Camera pCamera
    {
        get { return mCamera; }
        set { mCamera = value; }
    }

    /// <summary>
    /// 初始化RenderTexture
    /// </summary>
    /// <param name="texWidth">RT宽度</param>
    /// <param name="texHeight">RT高度</param>
    /// <param name="id">RT的标识ID</param>
    /// <returns>成功返回true,失败返回fasle</returns>
    public bool Init(int texWidth,int texHeight,uint id)
    {
        pId = id;
        // 24-bit depth buffer so 3D models sort correctly in the offscreen image.
        mRenderTexture = new RenderTexture(texWidth,texHeight,24,RenderTextureFormat.ARGB32);
        if (mRenderTexture.Create())
        {
            mRenderTexture.name = "RenderTexture_" + mId;
            // The camera must already be assigned before Init, otherwise this line dereferences
            // null.
            mCamera.targetTexture = mRenderTexture;
            return true;
        }
        // On failure the texture object is kept but not bound to the camera.
        return false;
    }
    /// <summary>
    /// 释放RenderTexture
    /// </summary>
    public void Release()
    {

    }
    /// <summary>
    /// 释放资源
    /// </summary>
    public void Destroy()
    {
        // Destroys the camera's whole GameObject, which for manager-created objects is the
        // instantiated prefab root.
        if(null != mCamera)
        {
            mCamera.enabled = false;
            UnityEngine.Object.Destroy(mCamera.gameObject);
            mCamera = null;
        }
        if (null != mRenderTexture)
        {
            // Frees the GPU memory, then the texture object itself.
            mRenderTexture.Release();
            UnityEngine.Object.Destroy(mRenderTexture);
            mRenderTexture = null;
        }
    }

}
