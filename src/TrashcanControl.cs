/*
 * Throws trash when a ball hits this object, after a 0.1 second start-up delay. A bag throws two
 * random pieces, once only, pushed with impulses of 11 left and 11 right, each with 10 along z. A
 * can throws one piece per hit, pushed away from the ball with a strength that cycles through ×10,
 * ×13 and ×15.
 */
using UnityEngine;
using System.Collections;

public class TrashcanControl : MonoBehaviour {
	public bool isBag;
	public Transform throwposition; //생성위치
	public GameObject[] trashes;
	private Transform myTransform;
	/// <summary>
	/// Hits are ignored until DelayTime sets this, 0.1 seconds after Start.
	/// </summary>
	private bool applyDelay;
	private int cnt;
	private bool takeTurns = true;
	private bool callOne = true;
	
	void Start () {
		myTransform = transform;
		StartCoroutine( DelayTime() );
	}
	
	IEnumerator DelayTime() {
		yield return new WaitForSeconds(0.1f);
		applyDelay = true;
	}
	
	/// <summary>
	/// Moves the spawn point 0.2 units left of throwposition, then right, alternating on each call.
	/// </summary>
	void CreateTrash(){
		Vector3 divide = throwposition.position;
		if(takeTurns){
			divide = new Vector3(divide.x-0.2f, divide.y, divide.z);
			takeTurns = false;
		}else{
			divide = new Vector3(divide.x+0.2f, divide.y, divide.z);
			takeTurns = true;
		}
		(Instantiate(trashes[Random.Range(0, trashes.Length)]) as GameObject).transform.position = divide;
	}

	void OnCollisionEnter(Collision collision) {
		
		if((collision.gameObject.tag == "ball") && applyDelay){
			
			if(isBag && callOne){//가방이면
				callOne = false;
				GameObject clone = (Instantiate(trashes[Random.Range(0, trashes.Length)]) as GameObject);
				clone.transform.position = throwposition.position;
				clone.GetComponent<Rigidbody>().AddForce(new Vector3(-11.0f, 0, 10.0f), ForceMode.Impulse);
				GameObject clone2 = (Instantiate(trashes[Random.Range(0, trashes.Length)]) as GameObject);
				clone2.transform.position = throwposition.position;
				clone2.GetComponent<Rigidbody>().AddForce(new Vector3(11.0f, 0, 10.0f), ForceMode.Impulse);
			}else if(!isBag){//쓰레기통이면
				GameObject clone = (Instantiate(trashes[Random.Range(0, trashes.Length)]) as GameObject);
				clone.transform.position = throwposition.position;
				Vector3 direction = myTransform.position - collision.transform.position;
				// Example: with the ball 1 unit toward -x, direction is (1,0,0); the first, fourth
				// and later hits push with 10, the second with 13 and the third with 15, and the y
				// part is dropped.
				if(cnt%3==0)direction = new Vector3(direction.x*10.0f, 0, direction.z*10.0f);
				else if(cnt%3==1)direction = new Vector3(direction.x*13.0f, 0, direction.z*13.0f);
				else if(cnt%3==2)direction = new Vector3(direction.x*15.0f, 0, direction.z*15.0f);
				clone.GetComponent<Rigidbody>().AddForce(direction, ForceMode.Impulse);
				cnt += 1;
			}
		}
	}
}
