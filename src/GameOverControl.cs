/*
 * Shows the reached level and score on the game-over screen, taking the main-mode or Free values
 * by gameMode and tinting both texts the same yellow.
 */
using UnityEngine;

public class GameOverControl : MonoBehaviour {
	public GameObject level;
	public GameObject score;

	void Start () 
	{
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			level.GetComponent<GUIText>().text = GameInfo.playLevel.ToString();
		else
			level.GetComponent<GUIText>().text = GameInfo.playLevelFree.ToString();
		level.GetComponent<GUIText>().material.color = new Color(1.0f, 0.871f, 0.0f, 1.0f);

		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			score.GetComponent<GUIText>().text = GameInfo.currentPoint.ToString();
		else
			score.GetComponent<GUIText>().text = GameInfo.currentPointFree.ToString();
		score.GetComponent<GUIText>().material.color = new Color(1.0f, 0.871f, 0.0f, 1.0f);
	}
}
