/*
 * Falling power-up that moves down its local y axis at 10 units per second and disappears below z
 * -30. When it touches the rope tagged string, it plays a sound, has GameEngine show the item's
 * label through CreateRndItem, applies the effect through GameEngine.EatItem or the RopeControl
 * cached in Start, and destroys itself. The effect is chosen from its own instance name, and the
 * Question item picks one of nine effects at random instead.
 */
using UnityEngine;

public class ItemControl : MonoBehaviour {
	private GameEngine _game;
	private AudioControl _audio;
	
	private static System.Collections.Generic.Dictionary<string,int> bh;
	
	/// <summary>
	/// Ensures the pickup applies once even if several string colliders enter before the deferred
	/// Destroy removes it.
	/// </summary>
	private bool justOne = true;
	
	private RopeControl rope;
	private Transform myTransform;

	void Start () {
		GameObject GameEngine = GameObject.Find("_GameEngine");
		_game = GameEngine.GetComponent<GameEngine>();
		_audio = GameEngine.GetComponent<AudioControl>();
		myTransform = transform;
		
		GameObject rp = GameObject.Find("Rope(Clone)");
		rope = (RopeControl)rp.transform.GetChild(0).gameObject.GetComponent(typeof(RopeControl));
	}
	
	// Update is called once per frame
	void Update () {
		if(myTransform.position.z > -30)
		{
			// Scaled by Time.deltaTime, so the fall speed does not depend on frame rate and stops
			// when timeScale is 0.
			transform.Translate(Vector3.up * -10 * Time.deltaTime);
		}
		else
		{
			Destroy(this.gameObject);
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag=="string" && justOne==true){
			justOne = false;
			// Matches the name Unity gives instantiated prefabs, with the (Clone) suffix; an
			// unmatched name applies nothing, but the item is still destroyed below.
			switch (gameObject.name){
				case "BigBall(Clone)":
                    _audio.PlayEffect(0);
					_game.CreateRndItem("big ball");
					_game.EatItem("Bigger");
					break;
				case "Faster(Clone)":
                    _audio.PlayEffect(0);
				    _game.CreateRndItem("speed up");
					_game.EatItem("Faster");
					break;
				case "Shorter(Clone)":
                    _audio.PlayEffect(1);
				    _game.CreateRndItem("shorter");
                    // Shorter looks the rope up again and skips the change if it no longer exists;
                    // Gun, Torpedo and Longer use the rope reference held in the field.
                    GameObject rp = GameObject.Find("Rope(Clone)");
                    if (rp != null)
                    {
                        rope = (RopeControl)rp.transform.GetChild(0).gameObject.GetComponent(typeof(RopeControl));

                        rope.LineLengthControl(0, collision.gameObject.name);
                    }
					break;
				case "Gun(Clone)":
                    _audio.PlayEffect(0);
				    _game.CreateRndItem("shoot");
					rope.LineShooting();
					break;
				case "Torpedo(Clone)":
                    _audio.PlayEffect(0);
				    _game.CreateRndItem("cannon");
					rope.LineShootingTorpedo();
					break;
				case "Heart(Clone)":
                    _audio.PlayEffect(0);
				    _game.CreateRndItem("life");
					_game.EatItem("Life");
					break;
				case "Longer(Clone)":
                    _audio.PlayEffect(0);
				    _game.CreateRndItem("long");
					rope.LineLengthControl(1,collision.gameObject.name);
					break;
				case "ManyBall(Clone)":
                    _audio.PlayEffect(0);
				    _game.CreateRndItem("multi ball");
				    _game.EatItem("Multi");
                    break;
				case "ProtectLine(Clone)":
				    _audio.PlayEffect(6);
				    _game.CreateRndItem("shield");
					_game.EatItem("Protect");
					break;
				case "Question(Clone)":
					RandomItem(collision.gameObject.name);
					break;
				case "Slower(Clone)":
				    _audio.PlayEffect(0);
				    _game.CreateRndItem("speed down");
				    _game.EatItem("Slower");
                    break;
			}
			
			Destroy (gameObject);
		}
	}
	
	private void RandomItem(string str)
	{
		// Random.Range with int bounds excludes the upper one, so rnd is 1 to 9, and 9 means an
		// extra life.
		int rnd = Random.Range(1,10);
		// Life is read from the counter for the current mode; with two or more lives a roll of 9
		// is rerolled in 1 to 8, so the extra life only comes when life is below 2. Example: with
		// life 3 and a first roll of 9, a reroll of 4 gives the shield.
		if(rnd == 9 && (GameInfo.gameMode == GameInfo.MODE_MAIN ? GameInfo.life : GameInfo.lifeFree) >= 2)
		{
			rnd = Random.Range(1,9);
		}
		
		switch (rnd)
		{
			case 1:
                _audio.PlayEffect(0);
				_game.CreateRndItem("big ball");
				_game.EatItem("Bigger");
				break;
			case 2:
                _audio.PlayEffect(0);
				_game.CreateRndItem("speed down");
				_game.EatItem("Slower");
				break;
			case 3:
                _audio.PlayEffect(0);
				_game.CreateRndItem("multi ball");
				_game.EatItem("Multi");
				break;
			case 4:
				_audio.PlayEffect(6);
				_game.CreateRndItem("shield");
				_game.EatItem("Protect");
				break;
			case 5:
                _audio.PlayEffect(0);
				_game.CreateRndItem("long");
				// As in the direct Longer case, the rope receives the name of the colliding string
				// object.
				rope.LineLengthControl(1,str);
				break;
			case 6:
                _audio.PlayEffect(0);
				_game.CreateRndItem("shoot");
				rope.LineShooting();
				break;
			case 7:
                _audio.PlayEffect(0);
				_game.CreateRndItem("cannon");
				rope.LineShootingTorpedo();
				break;
			case 8:
                _audio.PlayEffect(0);
				_game.CreateRndItem("speed up");
				_game.EatItem("Faster");
				break;
			case 9:
                _audio.PlayEffect(0);
				_game.CreateRndItem("life");
				_game.EatItem("Life");
				break;
		}
	}
}
