/*
 * Wraps a Texture2D loaded from Resources by path. Create returns null for an empty path or a
 * missing texture, and Destroy clears the reference and the path.
 */
using UnityEngine;

public class ResTexture2D : ResObject
{
	private Texture2D mTexture;

	public Texture2D pTexture
	{
		get
		{
			return this.mTexture;
		}
		set
		{
			this.mTexture = value;
		}
	}

	public static ResTexture2D Create(string path)
	{
		ResTexture2D res = new ResTexture2D();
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
			this.mTexture = Resources.Load<Texture2D>(mPath);
			if (null != this.mTexture)
			{
				loaded = true;
			}
		}
		return loaded;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.mTexture = null;
	}
}
