/*
 * While a collider tagged "string" stays in this trigger it is scaled up (0.9 for Conn_1, 0.7
 * otherwise). When a collider leaves, it is set to 0.6.
 */
using UnityEngine;

public class LookBiggerControl : MonoBehaviour
{
	public GameObject polly;
	private bool checkOne = false;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}

	void OnTriggerStay(Collider collision)
	{
		if(collision.gameObject.tag == "string")
		{
			checkOne = true;
			if(collision.gameObject.name == "Conn_1")
			{
				collision.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			}
			else
			{
				collision.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			}
		}
	}

	void OnTriggerExit(Collider collision)
	{
		// Runs for any leaving collider, whatever its tag.
		collision.gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
	}
}
