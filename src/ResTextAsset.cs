/*
 * Wraps a TextAsset loaded from Resources by path. Create returns null when the path is empty or
 * no text asset loads. Destroy clears both the path and the asset reference.
 */
using UnityEngine;

public class ResTextAsset : ResObject
{
	private TextAsset mTextAsset;

	public TextAsset pText
	{
		get
		{
			return this.mTextAsset;
		}
		set
		{
			this.mTextAsset = value;
		}
	}

	public static ResTextAsset Create(string path)
	{
		ResTextAsset res = new ResTextAsset();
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
			this.mTextAsset = Resources.Load<TextAsset>(mPath);
			if (null != this.mTextAsset)
			{
				loaded = true;
			}
		}
		return loaded;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.mTextAsset = null;
	}
}
