using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// Lays the road: sections of the level's data are made one after another, each starting where the last
/// one ends, ahead of the player, and recycled once the player has entered the next one.
/// A level's sections are the SectionData rows level*100+1, level*100+2, ... up to the first missing row;
/// the classic run uses rows 1, 2, ... the same way and starts again from the first when they run out.
/// </summary>
public class CreateSectionManage : MonoBehaviour
{
    public static CreateSectionManage Instance;

    //开局时生成的区块数（当前区块和前方的区块）
    private int startSectionCount = 2;

    private List<Section> sectionList = new List<Section>();
    //已经触发过生成下一块的区块
    private List<Section> leftSectionList = new List<Section>();
    private int baseSectionId;
    private int sectionCount;
    private int nextSectionIndex;
    private bool isClassic;
    private int enteredSectionIndex;

    void Awake()
    {
        Instance = this;
        PlayerData playerData = DataCenter.Instance.PlayerData;
        isClassic = playerData.curGameMode == EnumDataDef.GameMode.Classic;
        baseSectionId = isClassic ? 0 : playerData.curGameLevel * 100;
        sectionCount = 0;
        while (!string.IsNullOrEmpty(SectionData.Instance.GetContent(baseSectionId + sectionCount + 1)))
        {
            sectionCount++;
        }
        if (sectionCount == 0)
        {
            Debug.LogError("SectionData has no section " + (baseSectionId + 1));
        }
    }

    void Start()
    {
        StartCoroutine(CreateStartSections());
    }

    // The pools are made in the PoolsManagers' Start, so the first sections wait one frame.
    IEnumerator CreateStartSections()
    {
        yield return null;
        for (int i = 0; i < startSectionCount; i++)
        {
            CreateNextSection();
        }
    }

    /// <summary>
    /// Makes the next section at the end of the last one (the first at this object's position).
    /// A level's road stops after its last section.
    /// </summary>
    public void CreateNextSection()
    {
        if (sectionCount == 0 || (!isClassic && nextSectionIndex >= sectionCount))
        {
            return;
        }
        int sectionId = baseSectionId + nextSectionIndex % sectionCount + 1;
        nextSectionIndex++;

        GameObject sectionObj = new GameObject("Section", typeof(Section));
        sectionObj.transform.SetParent(transform, false);
        Section section = sectionObj.GetComponent<Section>();
        section.InitByID(sectionId.ToString());
        Vector3 anchor = transform.position;
        if (sectionList.Count > 0)
        {
            anchor = sectionList[sectionList.Count - 1].endPosition.position;
        }
        sectionObj.transform.position += anchor - section.startPosition.position;
        sectionList.Add(section);
    }

    /// <summary>
    /// Recycles every section before the one whose enter collider the player just passed.
    /// </summary>
    public void RecyclePreSection()
    {
        for (int i = 0; i < enteredSectionIndex && sectionList.Count > 0; i++)
        {
            RecycleSection(sectionList[0]);
            sectionList.RemoveAt(0);
        }
        enteredSectionIndex = 0;
    }

    void RecycleSection(Section section)
    {
        section.Recycle();
        leftSectionList.Remove(section);
        // What the section did not list (a dropped diamond, a badge's silver) still hangs under its groups:
        // it goes back to its pool too before the section is destroyed.
        SpawnPool itemPool = PoolManager.Pools["ItemsPool"];
        SpawnPool roadPool = PoolManager.Pools["RoadPool"];
        Transform sectionTrans = section.transform;
        for (int i = sectionTrans.childCount - 1; i >= 0; i--)
        {
            Transform group = sectionTrans.GetChild(i);
            SpawnPool pool = group.name.StartsWith("RoadGroup") ? roadPool : itemPool;
            for (int j = group.childCount - 1; j >= 0; j--)
            {
                pool.Despawn(group.GetChild(j));
            }
        }
        Destroy(section.gameObject);
    }

    /// <summary>
    /// True for the enter collider of a section after the first one; RecyclePreSection then frees the
    /// sections behind it.
    /// </summary>
    public bool IsSectionEnterCollider(Transform col)
    {
        for (int i = 1; i < sectionList.Count; i++)
        {
            if (sectionList[i].enterCollider == col)
            {
                enteredSectionIndex = i;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True the first time the player reaches a section's leave collider; CreateNextSection then adds one.
    /// </summary>
    public bool IsSectionLeaveCollider(Transform col)
    {
        for (int i = 0; i < sectionList.Count; i++)
        {
            if (sectionList[i].leaveCollider == col && !leftSectionList.Contains(sectionList[i]))
            {
                leftSectionList.Add(sectionList[i]);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The nearest safe reborn point of the sections on the road, preferring those ahead of pos.
    /// </summary>
    public Vector3 GetNearestSafeRebornPointPos(Vector3 pos)
    {
        Transform nearest = null;
        bool nearestAhead = false;
        float nearestDist = 0f;
        for (int i = 0; i < sectionList.Count; i++)
        {
            List<Transform> points = sectionList[i].roadSafeRebornPointList;
            for (int j = 0; j < points.Count; j++)
            {
                if (points[j] == null)
                {
                    continue;
                }
                bool ahead = points[j].position.x >= pos.x;
                float dist = Vector3.Distance(points[j].position, pos);
                if (nearest == null || (ahead && !nearestAhead) || (ahead == nearestAhead && dist < nearestDist))
                {
                    nearest = points[j];
                    nearestAhead = ahead;
                    nearestDist = dist;
                }
            }
        }
        if (nearest != null)
        {
            return nearest.position;
        }
        // No safe point on the road: back to the start of the current section.
        if (sectionList.Count > 0)
        {
            return sectionList[0].startPosition.position;
        }
        return pos;
    }
}
