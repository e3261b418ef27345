using UnityEngine;

/// <summary>
/// Stub for one draw entry; the two config strings start empty and nothing shown reads them.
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
