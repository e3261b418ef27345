/*
 * Tutorial overlay that holds one child section per tutorial step and keeps exactly one of them
 * visible. Init looks up the five children by name and stores them in a list. Each Show method
 * passes its section to ShowTrans, which activates that section and deactivates the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialPanel : UIBoxBase
{
    Transform mStartGame;
    Transform mSelectLevel;
    Transform mStartLevel;
    Transform mStartJump;
    Transform mStartAttack;

    /// <summary>
    /// Filled only in Init, so Init must run before any Show call; the order matches the lookups
    /// below.
    /// </summary>
    List<Transform> mList = new List<Transform>();

    public override void Init()
    {
        base.Init();

        mStartGame = transform.Find("TS_StartGame");
        mSelectLevel = transform.Find("TS_SelectLevel");
        mStartLevel = transform.Find("TS_StartLevel");
        mStartJump = transform.Find("TS_StartJump");
        mStartAttack = transform.Find("TS_StartAttack");

        mList.Add(mStartGame);
        mList.Add(mSelectLevel);
        mList.Add(mStartLevel);
        mList.Add(mStartJump);
        mList.Add(mStartAttack);
    }

    public void ShowStartGame()
    {
        ShowTrans(mStartGame);
    }

    public void ShowSelectLevel()
    {
        ShowTrans(mSelectLevel);
    }

    public void ShowStartLevel()
    {
        ShowTrans(mStartLevel);
    }

    public void ShowStartJump()
    {
        ShowTrans(mStartJump);
    }

    public void ShowStartAttack()
    {
        ShowTrans(mStartAttack);
    }

    /// <summary>
    /// Matches by reference. Passing a transform that is not in the list deactivates every section.
    /// </summary>
    void ShowTrans(Transform trans)
    {
        for (int i = 0; i < mList.Count; ++i)
        {
            if (mList[i] == trans)
            {
                mList[i].gameObject.SetActive(true);
            }
            else
            {
                mList[i].gameObject.SetActive(false);
            }
        }
    }
}
