/*
 * Static helpers that load a Resources asset by path into a matching ResObject wrapper. Each one
 * returns null when the path is empty or the asset fails to load.
 */
using UnityEngine;

public class ObjectLoader
{
	public ObjectLoader()
	{
	}

	public static ResGameObject LoadGameObject(string objPath)
	{
		return ResGameObject.Create(objPath);

	}

	public static ResTexture2D LoadTexture2D(string objPath)
	{
		return ResTexture2D.Create(objPath);
	}

	public static ResMaterial LoadMaterial(string objPath)
	{
		return ResMaterial.Create(objPath);
	}

	public static ResTextAsset LoadTextAsset(string objPath)
	{
		return ResTextAsset.Create(objPath);
	}

    public static ResSprite LoadSprite(string objPath) {
        return ResSprite.Create(objPath);
    }
}
