/*
 * Pauses the attached sprite animation whenever the game state is pause, and resumes it otherwise.
 */
using UnityEngine;

public class BGObjControl : MonoBehaviour
{
	private PackedSprite ps;

	void Start()
	{
		ps = GetComponent<PackedSprite>();
	}

	void Update()
	{
		if(GameInfo.gameState == GameInfo.GameStates.pause)
			ps.PauseAnim();
		else
			ps.UnpauseAnim();
	}

}
