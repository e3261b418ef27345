/*
 * Shows one of seven character models in a photo area. Each prefab is instantiated on first
 * request and cached by id, so later requests only reactivate it. Only one model is active at a
 * time, and a curRoleId of 0 means none has been shown yet.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowRolePhoto : MonoBehaviour {
    Dictionary<int, GameObject> ltShowRoles;
    int curRoleId; //当前选中角色id 
    string curRoleName;
    GameObject actor;
    Transform camera;

    Transform photo;
    public int size = 200;
	
    void Awake()
    {
        ltShowRoles = new Dictionary<int, GameObject>();
        photo = transform.Find("Photo");
        curRoleId = 0;
        camera = photo.GetComponentInChildren<Camera>().transform;

        ReSize();
    }
	
     public void ShowRole(int id) 
     {     
        // Ids outside 1 to 7 are logged and ignored, and the current model stays visible.
        if(id<1 || id>7) 
        {
            Debug.Log(string.Format("<color=red>Error roleID:{0}",id));
            return;
        }
        if (curRoleId != 0)
        {
            ltShowRoles[curRoleId].SetActive(false);
        }
       if (!ltShowRoles.ContainsKey(id))
     	{
            // The prefab name is looked up for the variant id, so id 2 looks up 201.
            GameObject prefab = (GameObject)Resources.Load(string.Format("Prefabs/GameScene/Characters/{0}", RoleData.Instance.GetPrefabName(id * 100 + 1)));
                actor = Instantiate(prefab, Vector3.zero, Quaternion.Euler(0,180,0)) as GameObject;
                actor.transform.SetParent(photo);
                actor.transform.localRotation =  Quaternion.Euler(0, 180, 0);
                actor.transform.localPosition = Vector3.zero;
                
                actor.transform.localScale = Vector3.one;
                actor.layer = 12;
                actor.GetComponent<Animator>().SetBool("IsShow", true);
                ltShowRoles.Add(id, actor);
     	}
      	else
        {
          ltShowRoles[id].SetActive(true);
          ltShowRoles[id].GetComponent<Animator>().SetBool("IsShow", true);
        }
        curRoleId = id;

      }
	
   private void ReSize()
   {
        Rect rect = transform.gameObject.GetComponent<RectTransform>().rect;
        // The camera moves closer as the area widens: size 200 on a width of 300 gives z = -2.
        camera.localPosition = new Vector3(0f,0f,-3*size/rect.width);
    }
	
}
