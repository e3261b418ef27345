using UnityEngine;

/// <summary>
/// One draw entry with no behaviour; the two config strings start empty and nothing reads them.
/// </summary>
public class LuckDrawItem : MonoBehaviour
{
	public string LuckDrawConditionConfig = string.Empty;
	public string LuckDrawRewardConfig = string.Empty;

	Transform m_tLuckDraw;

	void Awake ()
	{
	}

	void Start ()
	{
	}

	void Update ()
	{
	}


	void OnLuckDrawClick (GameObject go)
	{



	}
}
