using UnityEngine;
using System.Collections;

public class BigStarControl : MonoBehaviour {
	private float _x, _y, _width, _height;
	
	/// <summary>
	/// Saves the starting inset so each shrink step is computed from the original rectangle, not
	/// from the last step.
	/// </summary>
	void Start () {
		_x = guiTexture.pixelInset.x;
		_y = guiTexture.pixelInset.y;
		_width = guiTexture.pixelInset.width;
		_height = guiTexture.pixelInset.height;
		
 		StartCoroutine(ChangeScale());
	}
	
	IEnumerator ChangeScale () {
		yield return new WaitForSeconds(0.2f);
 		// Four steps, one a frame: the last, i = 10, insets each edge by 10, making the width 20
 		// smaller.
 		for (int i = 1; i <= 10; i += 3) {
 			guiTexture.pixelInset = new Rect(_x + i, _y + i, _width - (i*2), _height - (i*2));
 			yield return true;
 		}
		yield return true;
		Destroy(gameObject);
	}
}
