/*
 * Slides a block along x by speed each frame while the game is in play or ready, turning it around
 * at leftLimit and rightLimit.
 */
using UnityEngine;

public class BlockMoveControl : MonoBehaviour {
	public enum direction { left, right };
	public direction _direction = direction.right;
	public float speed = 0.1f;
	public float leftLimit = -8.7f, rightLimit = 8.7f;

	Transform myTransform;
	float val;

	void Start () {
		myTransform = transform;
		
		if(_direction.ToString() == "left") {
			val = speed;
		} else {
			val = speed * -1f;
		}
	}

 	void Update () {
		if(GameInfo.gameState == GameInfo.GameStates.play || GameInfo.gameState == GameInfo.GameStates.ready) {
			// Reaching a limit only sets the sign of the step: positive at rightLimit, negative at
			// leftLimit; between them the step is kept.
			if(myTransform.localPosition.x >= rightLimit) {
				val = speed;
			} else if(myTransform.localPosition.x <= leftLimit) {
				val = speed * -1f;
			}
			
			myTransform.Translate(new Vector3(val, 0f, 0f));
		}
	}
}
