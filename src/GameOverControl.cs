using UnityEngine;

public class GameOverControl : MonoBehaviour {
	public GameObject level;
	public GameObject score;

	/// <summary>
	/// Reads the shared state once at scene start, so later changes are not reflected on this
	/// screen.
	/// </summary>
	void Start () 
	{
		level.GetComponent<GUIText>().text = GameInfo.playLevel.ToString();
		level.GetComponent<GUIText>().material.color = new Color(1.0f, 0.871f, 0.0f, 1.0f);

		// Shows currentPoint, which is the normal-mode field, whatever the game mode.
		score.GetComponent<GUIText>().text = GameInfo.currentPoint.ToString();
		score.GetComponent<GUIText>().material.color = new Color(1.0f, 0.871f, 0.0f, 1.0f);
	}
}
