/*
 * Builds UI panels from prefabs at Prefabs/UI/<UI_NAME> and caches each UIBoxBase in
 * RegisteredUIDic, so showing a name again re-initialises the cached panel instead of building
 * another. Init should run first, as it sets the Canvas that new panels default to as parent.
 * HideUI only hides a cached panel, while DeleteUI by name hides, destroys and forgets it, so the
 * next ShowUI builds it afresh.
 */
using System;using System.Collections.Generic;using UnityEngine;using UnityEngine.SocialPlatforms;using UnityEngine.UI;
public class UIManager_old:SingletonNoMono<UIManager_old>
{static readonly string CommonPath="Prefabs/UI/{0}";GameObject CanvasObj;
Dictionary<EnumDataDef.UI_NAME,UIBoxBase>RegisteredUIDic=new Dictionary<EnumDataDef.UI_NAME,UIBoxBase>();
public Transform GetCanvas(){if(null!=CanvasObj){return CanvasObj.transform;}return null;}
List<UIBoxBase>mUIList=new List<UIBoxBase>();
public void DeleteUI(UIBoxBase box){}
public void DeleteUI(EnumDataDef.UI_NAME uiName)
{if(RegisteredUIDic.ContainsKey(uiName)){RegisteredUIDic[uiName].Hide();GameObject.Destroy(RegisteredUIDic[uiName].gameObject);RegisteredUIDic.Remove(uiName);}}
/// <summary>
/// On first show the panel gets OnCreate, then Init, then SetStateData when data is given; a cached
/// panel gets only Init and SetStateData and keeps its parent. Either way it becomes the last
/// sibling, drawing above its siblings.
/// </summary>
public Transform ShowUI(EnumDataDef.UI_NAME uiName,Transform parent=null,object data=null)
{Transform trans=null;if(RegisteredUIDic.ContainsKey(uiName))
{RegisteredUIDic[uiName].Init();
if(data!=null){RegisteredUIDic[uiName].GetComponent<UIBoxBase>().SetStateData(data);}trans=RegisteredUIDic[uiName].transform;}
else
{if(null==parent){parent=GetCanvas();}
Transform root=GameUICommand.InstantiatePrefab(string.Format(CommonPath,uiName.ToString()),parent,true);UIBoxBase boxBase=root.GetComponent<UIBoxBase>();
if(null!=boxBase){boxBase.OnCreate();boxBase.Init();if(data!=null){boxBase.SetStateData(data);}
trans=boxBase.transform;RegisteredUIDic.Add(uiName,boxBase);}}trans.SetAsLastSibling();return trans;}
/// <summary>
/// Follows the non-generic ShowUI, also returning the panel as T, taken through GetComponent for a
/// cached panel and through an as cast for a new one.
/// </summary>
public Transform ShowUI<T>(EnumDataDef.UI_NAME uiName,out T panelScript,Transform parent=null,object data=null)where T:UIBoxBase
{panelScript=null;Transform trans=null;
if(RegisteredUIDic.ContainsKey(uiName))
{RegisteredUIDic[uiName].Init();panelScript=RegisteredUIDic[uiName].GetComponent<T>();
if(data!=null){panelScript.SetStateData(data);}trans=RegisteredUIDic[uiName].transform;}
else
{if(null==parent){parent=GetCanvas();}
Transform root=GameUICommand.InstantiatePrefab(string.Format(CommonPath,uiName.ToString()),parent,true);UIBoxBase boxBase=root.GetComponent<UIBoxBase>();
if(null!=boxBase){boxBase.OnCreate();boxBase.Init();if(data!=null){boxBase.SetStateData(data);}
trans=boxBase.transform;RegisteredUIDic.Add(uiName,boxBase);panelScript=boxBase as T;}}trans.SetAsLastSibling();return trans;}
public void HideUI(EnumDataDef.UI_NAME uiName){if(RegisteredUIDic.ContainsKey(uiName)){UIBoxBase box=RegisteredUIDic[uiName];box.Hide();}}
public void Init(){InitUINeed();}
/// <summary>
/// Reuses a scene Canvas and EventSystem when present, otherwise instantiates them from Prefabs/UI,
/// and keeps both across scene loads.
/// </summary>
public void InitUINeed()
{Canvas canvas=GameObject.FindObjectOfType(typeof(Canvas))as Canvas;CanvasObj=(null!=canvas)?canvas.gameObject:null;
if(null==CanvasObj){CanvasObj=Resources.Load(string.Format(CommonPath,"Canvas"))as GameObject;
CanvasObj=GameObject.Instantiate(CanvasObj,Vector3.zero,Quaternion.identity)as GameObject;CanvasObj.name="Canvas";}
GameObject.DontDestroyOnLoad(CanvasObj);
UnityEngine.EventSystems.EventSystem sys=GameObject.FindObjectOfType(typeof(UnityEngine.EventSystems.EventSystem))as UnityEngine.EventSystems.EventSystem;GameObject eventSystemObj=(null!=sys)?sys.gameObject:null;
if(null==eventSystemObj){eventSystemObj=Resources.Load(string.Format(CommonPath,"EventSystem"))as GameObject;
eventSystemObj=GameObject.Instantiate(eventSystemObj,Vector3.zero,Quaternion.identity)as GameObject;eventSystemObj.name="EventSystem";}GameObject.DontDestroyOnLoad(eventSystemObj);}}
