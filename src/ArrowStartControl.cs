/*
 * Bobs a GUI texture three pixels up and down, swapping its inset every 0.2 seconds.
 */
using UnityEngine;

public class ArrowStartControl : MonoBehaviour
{
	private int cnt;
	
	void Start()
	{
		InvokeRepeating("TapTap", 0.2f, 0.2f);
	}
	
	void TapTap()
	{
		if(cnt%2==0)
		{
			guiTexture.pixelInset = new Rect(61f,123f,32f,64f);
		}else{
			guiTexture.pixelInset = new Rect(61f,120f,32f,64f);
		}
		cnt++;
	}
}
