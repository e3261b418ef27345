/*
 * Base for resource wrappers. Init stores the subclass OnInit result in mInit and calls Destroy on
 * failure. Destroy clears the flag before running OnDestroy, which resets the path. The finalizer
 * logs an error and destroys any wrapper still initialized when it is collected.
 */
using System;
using UnityEngine;

public abstract class ResObject
{
	protected bool mInit;

	protected string mPath = string.Empty;

	public string pPath
	{
		get
		{
			return this.mPath;
		}
		set
		{
			this.mPath = value;
		}
	}

	public bool pInit
	{
		get
		{
			return this.mInit;
		}
	}

	public ResObject()
	{
		this.mInit = false;
	}

	~ResObject()
	{
		if (this.mInit)
		{
			Debug.LogError("Do you Forgot Destroy Object? " + base.GetType().ToString());
			this.Destroy();
		}
	}

	public bool Init()
	{
		this.mInit = this.OnInit();
		if (!this.mInit)
		{
			this.Destroy();
		}
		return this.mInit;
	}

	public void Destroy()
	{
		this.mInit = false;
		this.OnDestroy();
	}

	protected virtual bool OnInit()
	{
		return false;
	}

	protected virtual void OnDestroy()
	{
		this.mPath = string.Empty;
	}
}
