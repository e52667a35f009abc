/*
 * Counts hits on a breakable block and, once the count reaches deadCount, reports a score to the
 * GameEngine on "_GameEngine", spawns a spark and smoke, may send an item or garbage drop message,
 * and destroys the block. Hits below the limit spawn smoke and swap the texture according to the
 * block's tag. Explode removes a block at once with a score chosen by the caller. Start must run
 * before any hit, since it caches the engine and transform.
 */
using UnityEngine;
using System.Collections;

public class BlockControl : MonoBehaviour {
	public int deadCount;

	public GameObject smokeBlock;
	public Texture2D[] tex;
	/// <summary>
	/// Hits taken so far; it is never reset.
	/// </summary>
	int hitCount;

	GameEngine _game;

	Transform myTransform;

	/// <summary>
	/// Cleared on the first break so the break branch and the drop message run once, even if more
	/// hits or an Explode arrive before Destroy takes effect at the end of the frame.
	/// </summary>
	bool justOne = true;

	void Start () {
		_game = GameObject.Find("_GameEngine").GetComponent(typeof(GameEngine)) as GameEngine;

		myTransform = transform;

		// Every block goes on layer 11 and that layer ignores itself, so blocks never collide with
		// one another.
		gameObject.layer = 11;
		Physics.IgnoreLayerCollision(11, 11);
	}

	public void HitCount () {
		hitCount ++;
		if (hitCount >= deadCount && justOne) {
			justOne = false;
			_game.CreateSpark(myTransform.position);

			// The score is 100 times deadCount, e.g. a three-hit block gives 300; only a one-hit
			// block breaks without smoke, and a deadCount outside 1 to 5 reports no score.
			if(deadCount == 1) {
				_game.BreakBlock (100);
			} else if(deadCount == 2) {
				GameObject smokeBlockObj = Instantiate(smokeBlock) as GameObject;
				// Smoke sits at height 0.5, 0.2 toward negative z from the block.
				smokeBlockObj.transform.position = new Vector3(myTransform.position.x, 0.5f, myTransform.position.z - 0.2f);

				_game.BreakBlock (200);
			} else if(deadCount == 3) {
				GameObject smokeBlockObj = Instantiate(smokeBlock) as GameObject;
				smokeBlockObj.transform.position = new Vector3(myTransform.position.x, 0.5f, myTransform.position.z - 0.2f);

				_game.BreakBlock (300);
			} else if(deadCount == 4) {
				GameObject smokeBlockObj = Instantiate(smokeBlock) as GameObject;
				smokeBlockObj.transform.position = new Vector3(myTransform.position.x, 0.5f, myTransform.position.z - 0.2f);

				_game.BreakBlock (400);
			} else if(deadCount == 5) {
				GameObject smokeBlockObj = Instantiate(smokeBlock) as GameObject;
				smokeBlockObj.transform.position = new Vector3(myTransform.position.x, 0.5f, myTransform.position.z - 0.2f);

				_game.BreakBlock (500);
			}
			
			// A name longer than nine characters marks a block that carries a drop; such a block
			// must have ItemCreate or GarbageCreate.
			if (gameObject.name.Length > 9) {
 				if (GetComponent<ItemCreate>() != null) {
	 				GetComponent<ItemCreate>().SendItemCreateMsg ();
 				} else {
	 				GetComponent<GarbageCreate>().SendGarbageCreateMsg ();
 				}
 			}

 			Destroy(gameObject);
		} else {
			// Below the limit, tags BKind3 to BKind5 show tex[hitCount - 1], e.g. a BKind4 block
			// after its second hit shows tex[1]; BKind2 always shows tex[0], and other tags get
			// neither smoke nor a texture change.
			switch(gameObject.tag) {
				case "BKind2":
					GameObject smokeBlockObj = Instantiate(smokeBlock) as GameObject;
					smokeBlockObj.transform.position = new Vector3(myTransform.position.x, 0.5f, myTransform.position.z - 0.2f);

					renderer.material.SetTexture ("_MainTex", tex[0]);
					break;
				case "BKind3":
					GameObject smokeBlockObj3 = Instantiate(smokeBlock) as GameObject;
					smokeBlockObj3.transform.position = new Vector3(myTransform.position.x, 0.5f, myTransform.position.z - 0.2f);
					
					if(hitCount == 1) {
						renderer.material.SetTexture ("_MainTex", tex[0]);
					} else if(hitCount == 2) {
						renderer.material.SetTexture ("_MainTex", tex[1]);
					}
					break;
				case "BKind4":
					GameObject smokeBlockObj4 = Instantiate(smokeBlock) as GameObject;
					smokeBlockObj4.transform.position = new Vector3(myTransform.position.x, 0.5f, myTransform.position.z - 0.2f);

					if(hitCount == 1) {
						renderer.material.SetTexture ("_MainTex", tex[0]);
					} else if(hitCount == 2) {
						renderer.material.SetTexture ("_MainTex", tex[1]);
					} else if(hitCount == 3) {
						renderer.material.SetTexture ("_MainTex", tex[2]);
					}
					break;
				case "BKind5":
					GameObject smokeBlockObj5 = Instantiate(smokeBlock) as GameObject;
					smokeBlockObj5.transform.position = new Vector3(myTransform.position.x, 0.5f, myTransform.position.z - 0.2f);
					
					if(hitCount == 1) {
						renderer.material.SetTexture ("_MainTex", tex[0]);
					} else if(hitCount == 2) {
						renderer.material.SetTexture ("_MainTex", tex[1]);
					} else if(hitCount == 3) {
						renderer.material.SetTexture ("_MainTex", tex[2]);
					} else if(hitCount == 4) {
						renderer.material.SetTexture ("_MainTex", tex[3]);
					}
					break;
			}
		}
	}

	/// <summary>
	/// The score is reported before the justOne check, so it is added on every call; no spark or
	/// smoke is made.
	/// </summary>
	public void Explode (int jumsu) {
		_game.BreakBlock (jumsu);
		if(justOne) {
			justOne = false;
			if (gameObject.name.Length > 9) {
 				if (GetComponent<ItemCreate>() != null) {
	 				GetComponent<ItemCreate>().SendItemCreateMsg ();
 				} else {
	 				GetComponent<GarbageCreate>().SendGarbageCreateMsg ();
 				}
 			}
		}
		Destroy(gameObject);
	}

	public void LevelFinish () {
		_game.BlockExploded(myTransform.position);
	}

	/// <summary>
	/// Sinks the block at 10 units per second and flips its y rotation between 175 and 185 each
	/// frame to shake it; the loop ends only when the object is destroyed.
	/// </summary>
	IEnumerator DestroyBlocks () {
		int cnt = 0;
    	while(true) {
    		myTransform.Translate(new Vector3(0f, -10f, 0f) * Time.deltaTime);
    		if(cnt%2 == 0) {
				myTransform.localEulerAngles = new Vector3(270, 175, 0);
    		} else {
				myTransform.localEulerAngles = new Vector3(270, 185, 0);
    		}
    		cnt ++;
    		yield return true;
	    }
	}
}
