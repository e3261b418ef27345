/*
 * Loads a prefab from Resources by path and instantiates one scene copy of it. Create returns the
 * wrapper only when both steps succeed, and null otherwise. Destroying the wrapper removes the
 * copy immediately and drops the prefab reference.
 */
using System;
using UnityEngine;

public class ResGameObject : ResObject
{
	private GameObject mPrefab;

	private GameObject mGameObject;

	public GameObject pPrefab
	{
		get
		{
			return this.mPrefab;
		}
		set
		{
			this.mPrefab = value;
		}
	}

	public GameObject pGameObject
	{
		get
		{
			return this.mGameObject;
		}
		set
		{
			this.mGameObject = value;
		}
	}

	public static ResGameObject Create(string path)
	{
		ResGameObject res = new ResGameObject();
		res.pPath = path;
		if (res.Init())
		{
			return res;
		}
		return null;
	}

	protected override bool OnInit()
	{
		bool loaded = base.OnInit();
		if (!string.IsNullOrEmpty(this.mPath))
		{
			this.mPrefab = Resources.Load<GameObject>(mPath);
			if (null != this.mPrefab)
			{
				this.mGameObject = UnityEngine.Object.Instantiate(this.mPrefab);
				// Renaming removes the "(Clone)" suffix Unity adds to instantiated objects.
				this.mGameObject.name = this.mPrefab.name;
				loaded = true;
			}
		}
		return loaded;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (null != this.mGameObject)
		{
			UnityEngine.Object.DestroyImmediate(this.mGameObject);
		}
		this.mPrefab = null;
	}
}
