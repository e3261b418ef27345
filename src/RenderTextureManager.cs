/*
 * Singleton that builds offscreen render setups from a prefab and tracks them by id. Each create
 * call instantiates the prefab, adds a camera, creates the RenderTexture under a new id, and
 * offsets the root along x by that id. DestroyRenderObj tears down and removes entries with a
 * matching id.
 */
using UnityEngine;
using System.Collections.Generic;

public class RenderTextureManager : SingletonNoMono<RenderTextureManager>
{
    /// <summary>
    /// 计数器,用于申请到的资源标示
    /// </summary>
    private uint mIdCount = 0;

    /// <summary>
    /// 管理申请到的RenderTexture资源列表
    /// </summary>
    private List<RenderTexObj> mRenderTexObjList = new List<RenderTexObj>();

    /// <summary>
    /// 通知RenderTextureManager创建一个不依赖预设相机的RenderTexture,使用离线渲染
    /// </summary>
    /// <param name="objPath">RenderTexture使用的预设路径</param>
    /// <param name="width">RenderTexture的宽度</param>
    /// <param name="height">RenderTexture的高度</param>
    /// <param name="prefabObj">与预设绑定的预设对象</param>
    /// <returns>创建好的RenderTexObj对象</returns>
    public RenderTexObj CreateRenderTexObjByPrefabObjNoCam(string objPath,int width,int height,out GameObject prefabObj)
    {
        RenderTexObj renderTexObj = new RenderTexObj();
        //实例化预设,添加相机
        GameObject go = Resources.Load<GameObject>(objPath);
        prefabObj = GameObject.Instantiate(go);
        prefabObj.name = "RenderTexRoot";

        // The camera must exist before Init, since Init points its targetTexture at the new
        // texture.
        renderTexObj.pCamera = prefabObj.AddComponent<Camera>();
        renderTexObj.pCamera.clearFlags = CameraClearFlags.Color;
        renderTexObj.pCamera.cullingMask = 4096;
        //申请资源
        renderTexObj.Init(width, height, ++mIdCount);
        // Each id gets its own x position, e.g. id 3 sits at x = 130, so roots do not overlap.
        prefabObj.transform.position = Vector3.right * (100 + renderTexObj.pId*10);
        //加入管理
        mRenderTexObjList.Add(renderTexObj);
        return renderTexObj;
    }
    public void DestroyRenderObj(uint id)
    {
        for(int i=0;i<mRenderTexObjList.Count;i++)
        {
            if(mRenderTexObjList[i].pId == id)
            {
                mRenderTexObjList[i].Destroy();
                mRenderTexObjList.RemoveAt(i);
            }
        }
    }
}
