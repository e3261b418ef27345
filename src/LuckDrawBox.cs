/*
 * Finds the child named LuckDraw_Btn on wake and keeps it in a field.
 */
using UnityEngine;

public class LuckDrawBox : MonoBehaviour
{

    private Transform m_tLuckDrawBtn;

	void Awake ()
	{

	    m_tLuckDrawBtn = transform.Find("LuckDraw_Btn");
	}
	
	void Start () {
	
	}

    void Update()
    {

    }
}
