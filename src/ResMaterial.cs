/*
 * Wraps a Material loaded from Resources by path. Create returns null when the path is empty or
 * nothing loads, and Destroy only clears the reference.
 */
using UnityEngine;

public class ResMaterial : ResObject
{
	private Material mMaterial;

	public Material pMaterial
	{
		get
		{
			return this.mMaterial;
		}
		set
		{
			this.mMaterial = value;
		}
	}

	public static ResMaterial Create(string path)
	{
		ResMaterial res = new ResMaterial();
		res.pPath = path;
		if (res.Init())
		{
			return res;
		}
		return null;
	}

	protected override bool OnInit()
	{
		// The base OnInit always returns false, so loaded stays false unless the material is
		// found.
		bool loaded = base.OnInit();
		if (!string.IsNullOrEmpty(this.mPath))
		{
			this.mMaterial = Resources.Load<Material>(mPath);
			if (null != this.mMaterial)
			{
				loaded = true;
			}
		}
		return loaded;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.mMaterial = null;
	}
}
