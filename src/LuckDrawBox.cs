using UnityEngine;

/// <summary>
/// Holds the lucky-draw button found on wake.
/// </summary>
public class LuckDrawBox : MonoBehaviour
{

    private Transform m_tCard;

	void Awake ()
	{

	    m_tCard = transform.Find("LuckDraw_Btn");
	}
	
	void Start () {
	
	}

    void Update()
    {

    }
}
