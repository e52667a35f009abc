/*
 * Spawn marker that, on its first SendGarbageCreateMsg call only, asks GameEngine to generate
 * garbage at its position, passing the selected enum member's name as a string, so renaming a
 * member changes what GenerateGarbage receives.
 */
using UnityEngine;

public class GarbageCreate : MonoBehaviour {
	public enum GarbageItem
	{
		Small,
		Tire,
		Weights,
		TV,
		Bicycle,
		Refrigerator,
		TrashCan,
		Drum,
		TrashBag
	}
	
	public GarbageItem _garbage;
	private GameEngine _game;
	private Transform myTransform;
	
	private bool justOne = true;

	// Use this for initialization
	void Start () {
		_game = GameObject.Find("_GameEngine").GetComponent<GameEngine>();
		myTransform = transform;
	}
	
	public void SendGarbageCreateMsg(){
		if(justOne)
		{
			justOne = false;
			_game.GenerateGarbage(myTransform.position,_garbage.ToString());
		}
	}
}
