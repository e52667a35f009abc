/*
 * On Start, sets the material's main texture to _tex[packNum - 1] for GameInfo.packNum 1 to 5; any
 * other value leaves the texture unchanged.
 */
using UnityEngine;

public class OpenLevelTexture : MonoBehaviour {

	public Texture[] _tex;

	// Use this for initialization
	void Start () {
		switch(GameInfo.packNum)
		{
			case 1:
				renderer.material.SetTexture("_MainTex",_tex[0]);
				break;
			case 2:
				renderer.material.SetTexture("_MainTex",_tex[1]);
				break;
			case 3:
				renderer.material.SetTexture("_MainTex",_tex[2]);
				break;
			case 4:
				renderer.material.SetTexture("_MainTex",_tex[3]);
				break;
			case 5:
				renderer.material.SetTexture("_MainTex",_tex[4]);
				break;
		}
	}
}
