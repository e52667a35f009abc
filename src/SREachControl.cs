/*
 * Overrides this object's local position and, optionally, its local scale in Awake, using a value
 * chosen per screen type from arrays set in the inspector. Each array is indexed directly by the
 * GameInfo screen-type constant, so it needs an element at every index those constants take, or
 * the lookup throws. A stored Vector3.zero means no override for that screen type, and a screen
 * type matching no case leaves the transform unchanged.
 */
using UnityEngine;

public class SREachControl : MonoBehaviour
{
	/// <summary>
	/// Off by default, so _scale is only read when enabled in the inspector; rePosition is on by
	/// default.
	/// </summary>
	public bool reScale = false;
	public bool rePosition = true;
	public Vector3[] _position;
	public Vector3[] _scale;
	void Awake ()
	{
		if(rePosition == true)
		{
			switch(GameInfo.screenType)
			{
				case GameInfo.UIPad:
				// A zero entry marks keeping the scene position, so an override to the exact
				// origin cannot be expressed.
				if(_position[GameInfo.UIPad] != Vector3.zero){
					transform.localPosition = _position[GameInfo.UIPad];
				}
				break;
			
				case GameInfo.UIIPad:
				if(_position[GameInfo.UIIPad] != Vector3.zero){
					transform.localPosition = _position[GameInfo.UIIPad];
				}
				break;
			
				case GameInfo.UIIPhone5:
				if(_position[GameInfo.UIIPhone5] != Vector3.zero){
					transform.localPosition = _position[GameInfo.UIIPhone5];
				}
				break;
			
				case GameInfo.UIIPhone4:
				if(_position[GameInfo.UIIPhone4] != Vector3.zero){
					transform.localPosition = _position[GameInfo.UIIPhone4];
				}
				break;
			
				case GameInfo.ADPad:
				if(_position[GameInfo.ADPad] != Vector3.zero){
					transform.localPosition = _position[GameInfo.ADPad];
				}
				break;
			
				case GameInfo.ADIPad:
				if(_position[GameInfo.ADIPad] != Vector3.zero){
					transform.localPosition = _position[GameInfo.ADIPad];
				}
				break;
			
				case GameInfo.ADIPhone5:
				if(_position[GameInfo.ADIPhone5] != Vector3.zero){
					transform.localPosition = _position[GameInfo.ADIPhone5];
				}
				break;
			
				case GameInfo.ADIPhone4:
				if(_position[GameInfo.ADIPhone4] != Vector3.zero){
					transform.localPosition = _position[GameInfo.ADIPhone4];
				}
				break;

			}
		}
		
		// Runs after the position step and independently of it; a zero scale entry likewise keeps
		// the current scale.
		if(reScale == true)
		{
			switch(GameInfo.screenType)
			{
				case GameInfo.UIPad:
				if(_scale[GameInfo.UIPad] != Vector3.zero){
					transform.localScale = _scale[GameInfo.UIPad];
				}
				break;
			
				case GameInfo.UIIPad:
				if(_scale[GameInfo.UIIPad] != Vector3.zero){
					transform.localScale = _scale[GameInfo.UIIPad];
				}
				break;
			
				case GameInfo.UIIPhone5:
				if(_scale[GameInfo.UIIPhone5] != Vector3.zero){
					transform.localScale = _scale[GameInfo.UIIPhone5];
				}
				break;
			
				case GameInfo.UIIPhone4:
				if(_scale[GameInfo.UIIPhone4] != Vector3.zero){
					transform.localScale = _scale[GameInfo.UIIPhone4];
				}
				break;
			
				case GameInfo.ADPad:
				if(_scale[GameInfo.ADPad] != Vector3.zero){
					transform.localScale = _scale[GameInfo.ADPad];
				}
				break;
			
				case GameInfo.ADIPad:
				if(_scale[GameInfo.ADIPad] != Vector3.zero){
					transform.localScale = _scale[GameInfo.ADIPad];
				}
				break;
			
				case GameInfo.ADIPhone5:
				if(_scale[GameInfo.ADIPhone5] != Vector3.zero){
					transform.localScale = _scale[GameInfo.ADIPhone5];
				}
				break;
			
				case GameInfo.ADIPhone4:
				if(_scale[GameInfo.ADIPhone4] != Vector3.zero){
					transform.localScale = _scale[GameInfo.ADIPhone4];
				}
				break;
		
			}
		}
	}

}
