/*
 * Spawn marker that, on its first SendItemCreateMsg call only, asks GameEngine to generate an item
 * at its position, passing the selected enum member's name as a string, so renaming a member
 * changes what GenerateItem receives.
 */
using UnityEngine;

public class ItemCreate : MonoBehaviour {
	public enum Item
	{
		BigBall,
		Faster,
		Gun,
		Heart,
		Longer,
		ManyBall,
		ProtectLine,
		Question,
		Shorter,
		Slower,
		Torpedo
	}
	
	public Item _item;
	private GameEngine _game;
	
	private Transform myTransform;
	
	private bool justOne = true;

	// Use this for initialization
	void Start () {
		_game = GameObject.Find("_GameEngine").GetComponent<GameEngine>();
		myTransform = transform;
	}
	
	public void SendItemCreateMsg(){
		if(justOne)
		{
			justOne = false;
			_game.GenerateItem(myTransform.position,_item.ToString());
		}
	}
}
