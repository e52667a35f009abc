/*
 * Rescales this object's on-screen layout once, in Awake, when the screen size differs from a 640
 * by 960 reference. It adjusts one target, tested in order: a GUITexture's pixel inset, else a
 * GUIText's pixel offset (optionally swapping in smallFont), else the transform's local scale and,
 * for some screen types, its local x position.
 */
using UnityEngine;

public class SRDetector : MonoBehaviour {
	float _currentWidth;
	float _currentHeight;
	private float _defaultWidth = 640;
	private float _defaultHeight = 960;
	float _rateX;
	float _rateY;
	float _ratePosX;
	float _ratePosZ;
	
	float _reX;
	float _reY;
	float _reW;
	float _reH;
	public Font smallFont;
	void Awake () {
		_currentWidth = Screen.width;
		_currentHeight = Screen.height;
		
		// At exactly 640 by 960 nothing is changed; both sizes must match to skip.
		if(_currentWidth != _defaultWidth || _currentHeight != _defaultHeight)
		{
			// Both rates are the width ratio. For example, a 1280-wide screen gives 2, so an inset
			// of (10, 20, 100, 50) becomes (20, 40, 200, 100).
			_rateX = _currentWidth / _defaultWidth;
			_rateY = _currentWidth / _defaultWidth;
			
			if(guiTexture)
			{
				_reX = guiTexture.pixelInset.x * _rateX;
				_reY = guiTexture.pixelInset.y * _rateY;
				_reW = guiTexture.pixelInset.width * _rateX;
				_reH = guiTexture.pixelInset.height * _rateY;
				guiTexture.pixelInset = new Rect(_reX,_reY, _reW,_reH);
			}
			else if(guiText)
			{
				_reX = guiText.pixelOffset.x * _rateX;
				_reY = guiText.pixelOffset.y * _rateY;
				guiText.pixelOffset = new Vector2(_reX,_reY);
				if(smallFont != null)
				{
					guiText.font = smallFont;
				}
			}
			else if(gameObject)
			{
				Transform tf = gameObject.transform;
				// Here the width ratio is replaced by fixed per-screen-type factors; a screen type
				// matching none of these cases keeps the width ratio for the scale step.
				if(GameInfo.screenType == GameInfo.UIPad){ //UIPad
					_rateX = 0.9f;
					_rateY = 0.95f;
					_ratePosX = 1.136f;
					tf.localPosition = new Vector3(tf.localPosition.x * _ratePosX, tf.localPosition.y, tf.localPosition.z);
				}
				else if(GameInfo.screenType == GameInfo.UIIPad){ //UIIPad
					_rateX = 1.0f;
					_rateY = 1.0f;
					_ratePosX = 1.0f;
					tf.localPosition = new Vector3(tf.localPosition.x * _ratePosX, tf.localPosition.y, tf.localPosition.z);
				}
				else if(GameInfo.screenType == GameInfo.UIIPhone5){ //UIIPhone5
					_rateX = 0.85f;
					_rateY = 0.96f;
					_ratePosX = 1.05f;
					tf.localPosition = new Vector3(tf.localPosition.x * _ratePosX, tf.localPosition.y, tf.localPosition.z);
				}
				else if(GameInfo.screenType == GameInfo.UIIPhone4){ //UIIPhone4
					_rateX = 0.85f;
					_rateY = 0.96f;
				}
				// Only x and y are scaled; z keeps its value.
				_reX = tf.localScale.x * _rateX;
				_reY = tf.localScale.y * _rateY;
				tf.localScale = new Vector3(_reX,_reY,tf.localScale.z);
			}
		}
	}
}
