using UnityEngine;

/// <summary>
/// Sets the iPad inset on Awake, on Start and every frame, so any other change to it is overwritten
/// by the next frame.
/// </summary>
public class PauseForiPad : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if(GameInfo.isiPad)
			guiTexture.pixelInset = new Rect(43, 0, 682, 156);
	}
	
	// Use this for initialization
	void Start () {
		if(GameInfo.isiPad)
			guiTexture.pixelInset = new Rect(43, 0, 682, 156);
	}
	
	// Update is called once per frame
	void Update () {
		if(GameInfo.isiPad)
			guiTexture.pixelInset = new Rect(43, 0, 682, 156);
	}
}
