/*
 * Plays a pop clone at start. After more than 3.1 seconds it opens main menu 0 once and destroys
 * itself.
 */
using UnityEngine;

public class NewsControl : MonoBehaviour {
	private float _time;
	private MenuController mc;
	public GameObject _pop;
	private bool checkOne = true;

	void Start () {
		mc = GameObject.Find("_GameEngine").GetComponent<MenuController>();
		GameObject clone = Instantiate(_pop) as GameObject;
		clone.GetComponent<PackedSprite>().playAnimOnStart = true;
	}
	
	void Update () {
		_time += Time.deltaTime;
		if( _time > 3.1 && checkOne){
			checkOne = false;
			mc.ChangeMenu(0);
			Destroy(this.gameObject);
		}
	}
}
