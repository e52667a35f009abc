using UnityEngine;

/// <summary>
/// Mode 0 turns every wall on and mode 1 turns every wall off. Any other mode value leaves the
/// walls as they are in the scene.
/// </summary>
public class BasicLevelControl : MonoBehaviour {
	public GameObject[] walls;

	// Use this for initialization
	void Start () {
		if(GameInfo.gameMode == GameInfo.MODE_MAIN) {
			for (int i = 0; i < walls.Length; i++) {
				walls[i].active = true;
			}
		} else if(GameInfo.gameMode == 1) {
			for (int i = 0; i < walls.Length; i++) {
				walls[i].active = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
