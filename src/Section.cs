/*
 * Builds one level section from configuration text and tears it down again. InitByID reads the
 * section record, whose entries name road groups and item groups; each group is parsed from its
 * own record, its prefabs are spawned from RoadPool or ItemsPool under a group object, and the
 * group is placed under this GameObject. DealStartEnd then takes the leftmost road start and
 * rightmost road end as bounds and positions the enter and leave triggers. Recycle returns every
 * spawned road and item to its pool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PathologicalGames;

public class Section : MonoBehaviour
{
    /// <summary>
    /// Looked up by name in OnEnable; every spawn and despawn in this class goes through these two
    /// pools.
    /// </summary>
    SpawnPool itemPool;
    SpawnPool roadPool;
 
    /// <summary>
    /// 该段开始位置
    /// </summary>
    public Transform startPosition;
    /// <summary>
    /// 该段结束位置
    /// </summary>
    public Transform endPosition;
    /// <summary>
    /// 进入触发器
    /// </summary>
    public Transform enterCollider;
    /// <summary>
    /// 离开触发器
    /// </summary>
    public Transform leaveCollider;
    /// <summary>
    /// 该段的大约长度,用在编辑器下插入新段时,则插入的x需要减去的值
    /// 即prevSection.startPosition + newSection.sectionLen = newSection.startPosition
    /// </summary>
    public float sectionLen;

    /// <summary>
    /// RoadBase of the road spawned most recently; it is overwritten for each road in
    /// GenerateRoadGroupObjectByID.
    /// </summary>
    private RoadBase spawnedRoadBase;

    /// <summary>
    /// Roads spawned for this section, in spawn order; DealStartEnd reads their start and end
    /// points and Recycle despawns them.
    /// </summary>
    List<Transform> roadList = new List<Transform>();
    /// <summary>
    /// 在生成或回收对象的时候添加或移除,在Update里不要修改这个集合
    /// </summary>
    List<Transform> itemList = new List<Transform>();
    /// <summary>
    /// 该段的路的所有的安全重生点
    /// </summary>
    public List<Transform> roadSafeRebornPointList = new List<Transform>();

    /// <summary>
    /// Pools are fetched on each enable, so ItemsPool and RoadPool must be registered with
    /// PoolManager before a Section is enabled.
    /// </summary>
    void OnEnable()
    {
        itemPool = PoolManager.Pools["ItemsPool"];
        roadPool = PoolManager.Pools["RoadPool"];
    }

    /// <summary>
    /// Lists are emptied first so a reused Section carries no roads, items or reborn points from an
    /// earlier ID; bounds are computed only after GenerateSectionByID has placed every group,
    /// because they compare world positions.
    /// </summary>
    public Transform InitByID(string ID)
    {
        itemList.Clear();
        roadList.Clear();
        roadSafeRebornPointList.Clear();
        Transform sectionTran = GenerateSectionByID(ID);
        DealStartEnd();
        
        return sectionTran;
    }

    void DealStartEnd()
    {
        List<Transform> startPosList = new List<Transform>();
        List<Transform> endPosList = new List<Transform>();
        // Requires at least one road: with an empty roadList the index 0 reads below throw.
        for (int i = 0; i < roadList.Count; i++)
        {
            RoadBase roadBase = roadList[i].GetComponent<RoadBase>();
            startPosList.Add(roadBase.startPointTransform);
            endPosList.Add(roadBase.endPointTransform);
        }

        #region StartDeal
        //最小的为StartPosition
        float minX = startPosList[0].position.x;
        int minIndex = 0;
        // Example: road starts at world x 5, -3 and 12 give minIndex 1, so the start at -3 becomes
        // startPosition.
        for (int i = 1; i < startPosList.Count; i++)
        {
            if (startPosList[i].position.x < minX)
            {
                minX = startPosList[i].position.x;
                minIndex = i;
            }
        }
        startPosition = startPosList[minIndex];
        #endregion

        #region endDeal
        // Same scan for the largest end x; ties keep the earlier road because the comparison is
        // strict.
        float maxX = endPosList[0].position.x;
        int maxIndex = 0;
        for (int i = 0; i < endPosList.Count; i++)
        {
            if (endPosList[i].transform.position.x > maxX)
            {
                maxX = endPosList[i].transform.position.x;
                maxIndex = i;
            }
        }
        endPosition = endPosList[maxIndex];
        #endregion

        #region StartCollider
        // The trigger is found among the direct children of the road that owns the chosen start
        // point; if that road has no child named EnterCollider the lookup returns null and the
        // next line throws.
        enterCollider = GetChildByName(startPosition.parent, "EnterCollider");
        enterCollider.GetComponent<BoxCollider>().size = new Vector3(4, 50, 50);
        // The offset is in that road's local space, since both transforms share a parent: a start
        // at local (0,0,0) puts the 4-unit-thick trigger at (8,0,0).
        enterCollider.localPosition = startPosition.localPosition + new Vector3(8, 0, 0);
        #endregion

        #region endCollider
        leaveCollider = GetChildByName(endPosition.parent, "LeaveCollider");
        leaveCollider.GetComponent<BoxCollider>().size = new Vector3(4, 50, 50);
        // Mirrors the enter trigger, placed 10 units before the end point, e.g. an end at local x
        // 60 gives x 50.
        leaveCollider.localPosition = endPosition.localPosition - new Vector3(10, 0, 0);
        #endregion
    }

    Transform GetChildByName(Transform trans, string name)
    {
        for (int i = 0; i < trans.childCount; i++)
        {
            if (trans.GetChild(i).name == name)
            {
                return trans.GetChild(i);
            }
        }
        return null;
    }

    /// <summary>
    /// 回收,必须将该段的Road和Item回收
    /// </summary>
    public void Recycle()
    {
        // Items are despawned first, then roads; the lists are cleared afterwards so a second
        // Recycle does not despawn them again.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemPool.Despawn(itemList[i]);
        }
        if(itemList != null && itemList.Count > 0)
        {
            itemList.Clear();
        }

        for (int i = 0; i < roadList.Count; i++)
        {
            roadPool.Despawn(roadList[i]);
        }
        if(roadList != null && roadList.Count > 0)
        {
            roadList.Clear();
        }
    }

    /// <summary>
    /// One parsed entry of a record; sections and road groups fill only prefabName, pos and rotate.
    /// </summary>
    private class ItemContentStru
    {
        public string prefabName;
        public Vector3 pos;
        public Quaternion rotate;
        public Vector3 scale;
        public string otherInfo;
    }

    /// <summary>
    /// 根据ItemGroupID进行初始化
    /// </summary>
    /// <param name="ID">ItemGroupID</param>
    /// <returns></returns>
    Transform GenerateItemGroupByID(string ID)
    {
        //根据id返回相应路段的信息，进行序列化
        string content = ItemGroupData.Instance.GetContent(int.Parse(ID));
        //根据‘|’拉出Item信息

        List<ItemContentStru> parsedItems = new List<ItemContentStru>();
        // Entries are separated by '|', fields by '^', numbers by '*'. Example entry
        // 'Box^1*2*3^0*0*0*1' yields prefab 'Box', position (1,2,3) and rotation x=0, y=0, z=0,
        // w=1.
        string[] groupItemInfo = content.Split('|');
        for (int i = 0; i < groupItemInfo.Length; i++)
        {
            //然后根据‘^’拉出Item的信息
            string[] infos = groupItemInfo[i].Split('^');
            ItemContentStru newItem = new ItemContentStru();
            newItem.prefabName = infos[0];
            string[] numbers = infos[1].Split('*');
            newItem.pos = new Vector3(float.Parse(numbers[0]), float.Parse(numbers[1]), float.Parse(numbers[2]));
            numbers = infos[2].Split('*');
            newItem.rotate = new Quaternion(float.Parse(numbers[0]), float.Parse(numbers[1]), float.Parse(numbers[2]), float.Parse(numbers[3]));
            // Scale is an optional fourth field defaulting to (1,1,1); the optional fifth field is
            // passed on as other info, else an empty string.
            if (infos.Length >= 4)
            {
                numbers = infos[3].Split('*');
                newItem.scale = new Vector3(float.Parse(numbers[0]), float.Parse(numbers[1]), float.Parse(numbers[2]));
            }
            else
            {
                newItem.scale = new Vector3(1.0f,1.0f,1.0f);
            }
            if(infos.Length >= 5)
            {
                newItem.otherInfo = infos[4];
            }
            else
            {
                newItem.otherInfo = string.Empty;
            }
            parsedItems.Add(newItem);
        }
        // A new, unpooled GameObject holds the group; item positions, rotations and scales are set
        // relative to it.
        GameObject groupObject = new GameObject();
        groupObject.name = "ItemGruopGO:" + ID;
        for (int i = 0; i < parsedItems.Count; i++)
        {
            Transform itemTrans = itemPool.Spawn(parsedItems[i].prefabName);
            itemTrans.parent = groupObject.transform;
            itemTrans.localPosition = parsedItems[i].pos;
            itemTrans.localRotation = parsedItems[i].rotate;
            itemTrans.localScale = parsedItems[i].scale;
            // Other info is applied and ItemBase.Init runs only after the item is parented and
            // placed; each spawned prefab must carry an ItemBase.
            ItemOtherInfo.Instance.SetOtherInfoOfTrans(itemTrans, parsedItems[i].otherInfo);
            itemTrans.GetComponent<ItemBase>().Init();
            itemList.Add(itemTrans);
        }
        return groupObject.transform;
    }

    /// <summary>
    /// 根据RoadGroupID生成，此路信息以一个节点来存储
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    Transform GenerateRoadGroupObjectByID(string ID)
    {
        string content = RoadGroupData.Instance.GetContent(int.Parse(ID));
        List<ItemContentStru> parsedItems = new List<ItemContentStru>();
        // Same text format as item groups, but only prefab, position and rotation are read; any
        // further fields are ignored.
        string[] groupItemInfo = content.Split('|');
        for (int i = 0; i < groupItemInfo.Length; i++)
        {
            //然后根据‘^’拉出Item的信息
            string[] infos = groupItemInfo[i].Split('^');
            ItemContentStru newItem = new ItemContentStru();
            newItem.prefabName = infos[0];
            string[] numbers = infos[1].Split('*');
            newItem.pos = new Vector3(float.Parse(numbers[0]), float.Parse(numbers[1]), float.Parse(numbers[2]));
            numbers = infos[2].Split('*');
            newItem.rotate = new Quaternion(float.Parse(numbers[0]), float.Parse(numbers[1]), float.Parse(numbers[2]), float.Parse(numbers[3]));
            parsedItems.Add(newItem);
        }
        GameObject groupObject = new GameObject();
        groupObject.name = "RoadGroup:" + ID;
        for (int i = 0; i < parsedItems.Count; i++)
        {
            ItemContentStru item = parsedItems[i];
            Transform road = roadPool.Spawn(item.prefabName);
            spawnedRoadBase = road.GetComponent<RoadBase>();
            road.parent = groupObject.transform;
            road.localPosition = item.pos;
            road.localRotation = item.rotate;
            roadList.Add(road);
            // Init runs after parenting and placement; a road with a safe reborn point adds it to
            // roadSafeRebornPointList.
            spawnedRoadBase.Init();
            if (spawnedRoadBase.roadSafeRebornPoint != null)
            {
                roadSafeRebornPointList.Add(spawnedRoadBase.roadSafeRebornPoint);
            }
        }
        return groupObject.transform;
    }

    /// <summary>
    /// 根据SectionID
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    Transform GenerateSectionByID(string ID)
    {
        //根据id返回相应路段的信息，进行序列化
        string content = SectionData.Instance.GetContent(int.Parse(ID));
        //根据‘|’拉出Item信息

        List<ItemContentStru> parsedItems = new List<ItemContentStru>();
        string[] groupItemInfo = content.Split('|');
        for (int i = 0; i < groupItemInfo.Length; i++)
        {
            //然后根据‘^’拉出Item的信息
            string[] infos = groupItemInfo[i].Split('^');
            ItemContentStru newItem = new ItemContentStru();
            newItem.prefabName = infos[0];
            string[] numbers = infos[1].Split('*');
            newItem.pos = new Vector3(float.Parse(numbers[0]), float.Parse(numbers[1]), float.Parse(numbers[2]));
            numbers = infos[2].Split('*');
            newItem.rotate = new Quaternion(float.Parse(numbers[0]), float.Parse(numbers[1]), float.Parse(numbers[2]), float.Parse(numbers[3]));
            parsedItems.Add(newItem);
        }
        // The section uses this Section's own GameObject as root, renamed after the ID, rather
        // than creating a new one.
        GameObject sectionGameObject = this.gameObject;
        sectionGameObject.name = "Section:" + ID;
        if(sectionGameObject.name == "Section:118")
        {
            Debug.Log("Section:118");
        }
        if(sectionGameObject.name == "Section:126")
        {
            Debug.Log("Section:126");
        }
        for (int i = 0; i < parsedItems.Count; i++)
        {
            ItemContentStru item = parsedItems[i];
            // Entry names are 'kind:id', e.g. 'RoadGroup:5' builds road group 5 and
            // 'ItemGruopGO:7' builds item group 7; the entry's position and rotation then place
            // the whole group.
            string[] kindAndId = item.prefabName.Split(':');
            Transform groupTransform = null;
            if(kindAndId[0] == "ItemGruopGO")
            {
                groupTransform = GenerateItemGroupByID(kindAndId[1]);
            }
            else if(kindAndId[0] == "RoadGroup")
            {
                groupTransform = GenerateRoadGroupObjectByID(kindAndId[1]);
            }
            else
            {
                Debug.LogError("error Data");
                // An unknown kind stops the build and returns null; groups built before it stay
                // parented and listed, so Recycle still returns their objects.
                return null;
            }
            groupTransform.parent = sectionGameObject.transform;
            groupTransform.localPosition = item.pos;
            groupTransform.localRotation = item.rotate;
        }
        return sectionGameObject.transform;
    }
}
