using UnityEngine;

/// <summary>
/// Freezes this sprite's animation whenever the game is paused and resumes it otherwise. Checked
/// every frame.
/// </summary>
public class PauseStopControl : MonoBehaviour {
	
	PackedSprite ps;

	// Use this for initialization
	void Start () {
		ps = GetComponent<PackedSprite>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameInfo.gameState == GameInfo.GameStates.pause)
			ps.PauseAnim();
		else
			ps.UnpauseAnim();
	}
}
