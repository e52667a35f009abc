/*
 * Moves a chain of segment objects whose first element, the head, follows the pointer. Each fixed
 * step FixedUpdate maps the mouse position to a world X/Z point, moves the head there, and calls
 * LineMove to pull the later segments behind it at 0.5-unit spacing. The pos array holds each
 * segment's last settled position: LineMove reads it to shift the trailing segments and then
 * rewrites it, and ReactionTiming uses it to undo a short hit offset. Public calls lengthen or cut
 * the chain seven segments at a time, start timed fire, shake segments and tint the head; cutting
 * to seven or fewer starts DieTiming.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// obj must hold at least 20 segments, with segment 0 as the head, and no more than 50 so that it
/// fits pos and savePos. Each segment needs a child at index 0, because its renderer and scale are
/// the ones changed here.
/// </summary>
public class RopeControl : MonoBehaviour {

	public Material ropeMaterial;
	public Material ropeMaterial1;

	public GameObject body;
	public PhysicMaterial _physics;
	public GameObject bullet;
	public GameObject torpedo;

	public GameObject _effect;
	public GameObject face;
	public Texture2D mouthBig;
	public Texture2D mouthSmall;
	public Texture2D mouthShut;
	public Texture2D closeEyes;
	public Texture2D mouthBig32;
	public Texture2D mouthSmall32;
	public Texture2D mouthShut32;
	public Texture2D closeEyes32;
	private GameObject instantiatedEffect;

	public GameObject backBubble;

	public AudioClip _cut;

	public static float ropeLimit = -10;
	
	/// <summary>
	/// Lets the sinking sound in DieTiming play only once.
	/// </summary>
	bool rollyDie = true;

	/// <summary>
	/// Pointer steering runs only while this is true; LineMove clears it once stopMove has been
	/// set.
	/// </summary>
	public bool canMove;	
	public GameObject[] obj;	
	/// <summary>
	/// Last settled position of each segment, indexed like obj. LineMove moves trailing segments
	/// into these slots, and ReactionTiming restores segments from them.
	/// </summary>
	private Vector3[] pos = new Vector3[50];
	/// <summary>
	/// Kept equal to pos at every place pos is updated.
	/// </summary>
	private Vector3[] savePos = new Vector3[50];
	/// <summary>
	/// Number of active segments, head included. Segments from this index onward are hidden and
	/// have no collider. It changes in steps of seven.
	/// </summary>
	int _index = 20;
	
	/// <summary>
	/// Head position at the last accepted move. Both the move distance and the direction the body
	/// trails are measured from it.
	/// </summary>
	private Vector3 previous;
	private bool isShoot;
	private float shootingTime;
	private float gapShootTime;
	private GameObject firePosition;
	private bool firstFire = true;
	private bool isShootTorpedo;
	private float shootingTimeTorpedo;
	private float gapShootTimeTorpedo;
	private GameObject firePositionTorpedo;

	Transform myTransform;
	bool isMoved = true;
	bool stateCheck = true;
	/// <summary>
	/// Cleared for 0.2 s after each cut by CutTiming so that one call cannot be followed at once by
	/// another cut. In the finish state FixedUpdate clears it again on every fixed step.
	/// </summary>
	bool canCutRope = true;
	/// <summary>
	/// Makes the first steering step start the blink loop exactly once.
	/// </summary>
	bool justOneTime = true;
	/// <summary>
	/// Screen-dependent offsets that Start rewrites from the device flags.
	/// </summary>
	int adjustX = 320;
	int adjustY = 15;
	
	AudioControl _audio;
	GameEngine _game;

	int standardY = 30;
	int standardYAdd = 30;
	
	int addY1 = 30;
	int addY2 = 60;
	
	/// <summary>
	/// Set by DieTiming; the next LineMove call then turns steering off.
	/// </summary>
	bool stopMove;

	float tempX; 
	float tempZ;
	
	bool canGo = true;
	
	// Use this for initialization
	void Start () {
		
		// Older devices get the 32-suffixed textures. They are swapped here, before any texture is
		// applied below.
		if(GameInfo.oldGeneration){
			mouthBig = mouthBig32;
			mouthSmall = mouthSmall32;
			mouthShut = mouthShut32;
			closeEyes = closeEyes32;
		}

		// AudioControl and GameEngine are both taken from the object named _GameEngine, so Start
		// throws if that object is missing.
		GameObject goAudio = GameObject.Find("_GameEngine");
		_audio = goAudio.GetComponent<AudioControl>();
		
		_game = goAudio.GetComponent<GameEngine>();
		
		obj[0].transform.GetChild(0).renderer.material.SetTexture("_MainTex", closeEyes);
		
		
		// Records the positions of the active segments and tapers the last five of them, from 0.28
		// at _index-5 down to 0.2 at the tail. With _index at 20 these are segments 15 to 19.
		for(int i=0; i<_index; i++){
			pos[i] = obj[i].transform.position;
			savePos[i] = obj[i].transform.position;
			if(i == _index -1){
				obj[i].transform.GetChild(0).localScale = new Vector3(0.2f, 0.2f, 0.2f);
			}else if(i == _index -2){
				obj[i].transform.GetChild(0).localScale = new Vector3(0.22f, 0.22f, 0.22f);
			}else if(i == _index -3){
				obj[i].transform.GetChild(0).localScale = new Vector3(0.24f, 0.24f, 0.24f);
			}else if(i == _index -4){
				obj[i].transform.GetChild(0).localScale = new Vector3(0.26f, 0.26f, 0.26f);
			}else if(i == _index -5){
				obj[i].transform.GetChild(0).localScale = new Vector3(0.28f, 0.28f, 0.28f);
			}
		}	
		// Segments past the starting length lose their collider and are hidden until
		// LineLengthControl grows the chain. Their positions are still recorded, so growth starts
		// from where they lie.
		for(int i= _index; i<obj.Length; i++){
			pos[i] = obj[i].transform.position;
			savePos[i] = obj[i].transform.position;
			Destroy(obj[i].GetComponent<SphereCollider>());	
			obj[i].SetActiveRecursively(false);
		}	
		previous = obj[0].transform.position;
		
		// This setting applies to the whole physics scene, not only to this chain.
		Physics.IgnoreLayerCollision(8,8,true);
		
		myTransform = transform;
		
		if(!GameInfo.oldGeneration){
			adjustX = 640;
			adjustY = 30;	
			standardY = 60;
			standardYAdd = 60;
		}
		
		if(GameInfo.oldGeneration){
			addY2 = 30;
		}
		
		// On iPad the extra Y offsets are zeroed and adjustX is overridden, after the checks above
		// have run.
		if(GameInfo.isiPad){
			addY1 = 0;
			addY2 = 0;
			adjustX = 768;
		}
	}
	
	/// <summary>
	/// Performs one blink: the closed-eyes texture is set now, and TimingCloseEyes sets mouthShut
	/// 0.1 s later. Once steering starts, InvokeRepeating calls this every second.
	/// </summary>
	void CloseEyes(){
		
		obj[0].transform.GetChild(0).renderer.material.SetTexture("_MainTex", closeEyes);
		StartCoroutine(TimingCloseEyes());
		
	}
	
	IEnumerator TimingCloseEyes(){
		yield return new WaitForSeconds(0.1f);
		obj[0].transform.GetChild(0).renderer.material.SetTexture("_MainTex", mouthShut);
	}
	
	/// <summary>
	/// Runs steering first, then the bullet and torpedo timers. Inside FixedUpdate, Time.deltaTime
	/// returns the fixed timestep, so the 5 s, 0.3 s and 0.9 s limits are counted in fixed steps.
	/// </summary>
	void FixedUpdate () {
		
		// Steering runs in the play and finish states; finish also blocks cutting.
		if(GameInfo.gameState == GameInfo.GameStates.play){
			stateCheck = true;
		}else if(GameInfo.gameState == GameInfo.GameStates.finish){
			stateCheck = true;
			canCutRope = false;
		}else{
			stateCheck = false;
		}
		
		// 사용자 조이스틱 제어/////////////////////////////////////	
		if(canMove && stateCheck){
			
			if(justOneTime){
				justOneTime = false;
				obj[0].transform.GetChild(0).renderer.material.SetTexture("_MainTex", mouthShut);
				InvokeRepeating("CloseEyes", 1, 1);
			}
			
			float tapPositionX = Input.mousePosition.x;
			float tapPositionY = Input.mousePosition.y;

				// Each case maps pixels linearly to world units, rounded to 0.1, and then raises Z
				// by 0.5 or 1 once the pointer passes 300 or 500 pixels. For case 0 at (240, 400):
				// X = 19*240/480 - 9.5 = 0, and Z = 400*32/800 - 26 = -10, plus 0.5, giving -9.5.
				// An unlisted screenType keeps tempX and tempZ from the previous step.
				switch(GameInfo.screenType){
					case 0:			//3GS, 4	
						tempX = Mathf.Round((19f * tapPositionX / 480f - 9.5f) * 10) / 10;
						tempZ = Mathf.Round((tapPositionY * 32f / 800f - 26) * 10) / 10;
						if(tapPositionY < 300){
							tempZ = tempZ -0f;													
						}else if(tapPositionY >= 300 && tapPositionY < 500){
							tempZ = tempZ + 0.5f;
						}else if(tapPositionY >= 500){
							tempZ = tempZ + 1f;
						}
						break;
					case 1:			//5
						tempX = Mathf.Round((21f * tapPositionX / 320f - 10.5f) * 10) / 10;
						tempZ = Mathf.Round((tapPositionY * 32f / 480f - 26) * 10) / 10;
						if(tapPositionY < 300){
							tempZ = tempZ -0f;													
						}else if(tapPositionY >= 300 && tapPositionY < 500){
							tempZ = tempZ + 0.5f;
						}else if(tapPositionY >= 500){
							tempZ = tempZ + 1f;
						}
						break;
					case 2:			//iPad 1,2
						tempX = Mathf.Round((18 * tapPositionX / 480f - 9) * 10) / 10;
						tempZ = Mathf.Round((tapPositionY * 32f / 854f - 26) * 10) / 10;
						if(tapPositionY < 300){
							tempZ = tempZ -0f;													
						}else if(tapPositionY >= 300 && tapPositionY < 500){
							tempZ = tempZ + 0.5f;
						}else if(tapPositionY >= 500){
							tempZ = tempZ + 1;
						}
						break;
					case 3:			//iPad 3, 4
						tempX = Mathf.Round((18 * tapPositionX / 600f - 9) * 10) / 10;
						tempZ = Mathf.Round((tapPositionY * 30f / 1024f - 25) * 10) / 10;
						if(tapPositionY < 300){
							tempZ = tempZ -0f;													
						}else if(tapPositionY >= 300 && tapPositionY < 500){
							tempZ = tempZ + 0.5f;
						}else if(tapPositionY >= 500){
							tempZ = tempZ + 1f;
						}
						break;
					case 4:			//Full-HD
						tempX = Mathf.Round((17f * tapPositionX / 720f - 8.5f) * 10) / 10;
						tempZ = Mathf.Round((tapPositionY * 30f / 1280f - 25) * 10) / 10;
						if(tapPositionY < 300){
							tempZ = tempZ -0f;													
						}else if(tapPositionY >= 300 && tapPositionY < 500){
							tempZ = tempZ + 0.5f;
						}else if(tapPositionY >= 500){
							tempZ = tempZ + 1f;
						}
						break;
					case 5:			//WXGA
						tempX = Mathf.Round((19.2f * tapPositionX / 800f - 9.6f) * 10) / 10;
						tempZ = Mathf.Round((tapPositionY * 30f / 1280f - 25) * 10) / 10;
						if(tapPositionY < 300){
							tempZ = tempZ -0f;													
						}else if(tapPositionY >= 300 && tapPositionY < 500){
							tempZ = tempZ + 0.5f;
						}else if(tapPositionY >= 500){
							tempZ = tempZ + 1f;
						}
						break;
					case 6:			//Nexus 7
						tempX = Mathf.Round((20 * tapPositionX / 800f - 10) * 10) / 10;
						tempZ = Mathf.Round((tapPositionY * 30f / 1232f - 25) * 10) / 10;
						if(tapPositionY < 300){
							tempZ = tempZ -0f;													
						}else if(tapPositionY >= 300 && tapPositionY < 500){
							tempZ = tempZ + 0.5f;
						}else if(tapPositionY >= 500){
							tempZ = tempZ + 1f;
						}
						break;
					case 7:			//Galaxy 10.1
						tempX = Mathf.Round((17f * tapPositionX / 720f - 8.5f) * 10) / 10;
						tempZ = Mathf.Round((tapPositionY * 30f / 1232f - 25) * 10) / 10;
						if(tapPositionY < 300){
							tempZ = tempZ -0f;																
						}else if(tapPositionY >= 300 && tapPositionY < 500){
							tempZ = tempZ + 0.5f;
						}else if(tapPositionY >= 500){
							tempZ = tempZ + 1f;
						}
						break;
				}	
		
				// Caps the head's Z at 2.5.
				if(tempZ > 2.5f) tempZ = 2.5f;
				
				float distance = Vector3.Distance(new Vector3(tempX, 0, tempZ), previous);
				
				// Moves of 0.5 or less are ignored. The head therefore always steps more than one
				// segment spacing, and the unit-vector math in LineMove never divides by a zero
				// length.
				if(distance > 0.5 && isMoved){
					isMoved = false;
	
					myTransform.position = new Vector3(tempX, 0f, tempZ);
					pos[0] = new Vector3(tempX, 0f, tempZ);
					savePos[0] = pos[0];
					
					// Displacement of this step. LineMove uses an X part of exactly zero to choose
					// its straight vertical layout.
					float tempTotalX = myTransform.position.x - previous.x;
					float tempTotalZ = myTransform.position.z - previous.z;
					
					int goesO = 1;
					// gs is the chain's length at 0.5 per segment; for example, 20 segments give
					// 10.
					float gs = (_index -1) * 0.5f + 0.5f;
					
					// For moves shorter than the chain, goesO counts the half-unit bands the move
					// covers. A distance of 1.2 falls in (1.0, 1.5] on the second pass, so goesO
					// is 2: two segments are laid on the new line and the rest shift along their
					// old path. The bands end at 10, so in a chain longer than 20 a move from 10
					// up to gs calls nothing.
					if(distance < gs){
						for(float goes = 0.5f; goes < 10; goes += 0.5f){ 			//전체 끌고 가기
							if(distance > goes && distance <= goes + 0.5f){
								LineMove(tempTotalX, tempTotalZ, goesO);
							}
							goesO++;
						}
					}else{
						// A move at least as long as the chain passes 100. LineMove takes this as
						// "lay every segment straight behind the head" whenever obj has fewer than
						// 100 entries.
						LineMove(tempTotalX, tempTotalZ, 100);
					}
					
					
					// Stored only when the move is accepted, so small moves add up until they pass
					// 0.5.
					previous = new Vector3(tempX , 0f, tempZ);
	
					
				}
					
				isMoved = true;
		}
		
		// Bullet mode lasts 5 s and fires every 0.3 s from segment 2's position. Each bullet is
		// destroyed after 1 s.
		if(isShoot){
			shootingTime += Time.deltaTime;
			
			if(shootingTime > 5){				// 슈팅 타임 5초로 수정
				isShoot = false;
				shootingTime = 0;
				gapShootTime = 0;
			}else{

				gapShootTime += Time.deltaTime;
				
				if(gapShootTime > 0.3f){			// 슈팅 간의 간격  0.3초로 수정
				
					GameObject go = (GameObject)Instantiate(bullet);
					go.transform.position = obj[2].transform.position;
					obj[0].transform.GetChild(0).renderer.material.SetTexture("_MainTex", mouthSmall);
					
					_audio.PlayEffect(3);
					
					Destroy(go, 1);							// ball object delay time
					gapShootTime = 0;
				}
			}			
		}

		// Torpedo mode fires once on its first step, then every 0.9 s until 5 s have passed.
		// Resetting firstFire makes the next activation fire at once again. Each torpedo is
		// destroyed after 5 s.
		if(isShootTorpedo){
			shootingTimeTorpedo += Time.deltaTime;
			
			if(firstFire){
				firstFire = false;
				GameObject go = (GameObject)Instantiate(torpedo);			
				go.transform.position = obj[2].transform.position;
				
				Destroy(go, 5);
			}
			
			if(shootingTimeTorpedo > 5){				// 슈팅 타임 5초로 수정
				isShootTorpedo = false;
				firstFire = true;
				shootingTimeTorpedo = 0;
				gapShootTimeTorpedo = 0;
			}else{
				gapShootTimeTorpedo += Time.deltaTime;
				
				if(gapShootTimeTorpedo > 0.9f){			// 슈팅 간의 간격  0.9초
					GameObject go = (GameObject)Instantiate(torpedo);
					go.transform.position = obj[2].transform.position;
					obj[0].transform.GetChild(0).renderer.material.SetTexture("_MainTex", mouthSmall);

					Destroy(go, 5);							// ball object delay time
					gapShootTimeTorpedo = 0;
				}
			}			
		}		
	
	}
	
	/// <summary>
	/// Repositions segments 1 onward after the head moves from previous to its new spot. _x is the
	/// head's X displacement; _z is not read. The first idx segments go on the line from the head
	/// back toward previous, 0.5 apart, and each later segment i is drawn toward the old slot of
	/// segment i-idx, so the tail follows the front's path. pos and savePos are rewritten for every
	/// segment, hidden ones included.
	/// </summary>
	void LineMove(float _x, float _z, int idx){
		
		int setIndex = idx;
		float x = _x;

		if(idx < obj.Length){
		
			// For a pure Z move the slope formula would divide by zero, so the segments are
			// stacked in a column on previous's side of the head.
			if(x == 0){	
				
				float tmp = 0;
				
				for(int i=1; i<=setIndex; i++){
					
					// When previous lies at higher Z, tmp goes negative, so z - tmp puts the
					// segments at higher Z, trailing behind the head.
					if(previous.z - myTransform.position.z > 0){
						tmp = tmp - 0.5f;
					}else{
						tmp = tmp + 0.5f;
					}
										
					obj[i].transform.position = new Vector3(obj[0].transform.position.x, 0f, obj[0].transform.position.z - tmp);
				}
				
				// Each trailing segment jumps to the slot held idx places earlier; with idx 2,
				// segment 5 takes old pos[3].
				for(int j=setIndex+1; j<obj.Length;j++){
				
					obj[j].transform.position = pos[j-setIndex];
				}
				
				for(int j=1; j<obj.Length;j++){	
					pos[j] = obj[j].transform.position;
					savePos[j] = pos[j];
				}
			}else{
				
				float prevX = previous.x;
				float prevZ = previous.z;
				float myPosX = myTransform.position.x;
				float myPosZ = myTransform.position.z;
				
				float tmp = 0;
				
				// Segment i is placed 0.5*i along the unit vector from the head toward previous. X
				// comes from that vector and Z from the line's slope, which is defined because _x
				// is non-zero.
				for(int i=1; i<=setIndex; i++){
					
					tmp += 0.5f;
					
					float temp1 = myPosX - tmp * (myPosX - prevX) / Mathf.Sqrt(Mathf.Pow(myPosX-prevX,2) + Mathf.Pow(myPosZ - prevZ, 2));
					float temp2 = myPosZ - (myPosX - temp1) * (myPosZ - prevZ) / (myPosX - prevX);
					
					
					obj[i].transform.position = new Vector3(temp1, 0, temp2);
					
				}


				// Measures the gap between each trailing segment's already-placed predecessor and
				// the old slot the segment moves into.
				for(int i=setIndex+1; i<obj.Length;i++){
					float tempDistance = Vector3.Distance(obj[i-1].transform.position, pos[i-setIndex]);
					
					// Gaps above 0.5, or between 0.01 and 0.45, put the segment on the line
					// through the slot and the predecessor, 0.5 in from the slot toward the
					// predecessor. A gap of exactly 0 leaves the segment where it is. Every other
					// gap puts it straight into the slot.
					if(tempDistance > 0.5 || (tempDistance > 0.01f && tempDistance < 0.45f)){
						
						float temp1 = obj[i-1].transform.position.x;
						float temp2 = obj[i-1].transform.position.z;
						float temp3 = pos[i-setIndex].x;
						float temp4 = pos[i-setIndex].z;
						
						float temp5 = temp3 - 0.5f * (temp3 - temp1) / Mathf.Sqrt(Mathf.Pow(temp3-temp1, 2) + Mathf.Pow(temp4 - temp2, 2));
						float temp6 = 0;
						
						// When the X values match the slope is undefined, so Z is set 0.5 from the
						// predecessor on the slot's side.
						if(temp3 - temp1 == 0){
							if(temp4 < temp2){
								temp6 = temp2 - 0.5f;
							}else{
								temp6 = temp2 + 0.5f;
							}
						}else{
							temp6 = temp4 - (temp3 - temp5) * (temp4 - temp2) / (temp3 - temp1);
						}
						
						obj[i].transform.position = new Vector3(temp5, 0, temp6);
						
					}else if(tempDistance == 0){
					
					}else{
						
						obj[i].transform.position = pos[i-setIndex];
					}
				}

			
				// Records the new layout so that the next call and ReactionTiming start from it.
				for(int j=1; j<obj.Length;j++){	

					pos[j] = obj[j].transform.position;
					savePos[j] = pos[j];
				}		
			}
		
			// Once death has started, this call is the last one that moves the chain under
			// steering.
			if(stopMove){
					canMove = false;
			}
		
		}else{
		
			// Full straight layout: the same column and slope rules as above, applied to every
			// segment, with pos updated one segment at a time.
			if(x == 0){
				
				float tmp = 0;
				
				for(int i=1; i<obj.Length;i++){
					
					if(previous.z - myTransform.position.z > 0){
						tmp = tmp - 0.5f;
					}else{
						tmp = tmp + 0.5f;
					}
										
					obj[i].transform.position = new Vector3(obj[0].transform.position.x, 0f, obj[0].transform.position.z - tmp);
					pos[i] = obj[i].transform.position;
					savePos[i] = pos[i];
				}
			}else{
				
				float prevX = previous.x;
				float prevZ = previous.z;
				float myPosX = myTransform.position.x;
				float myPosZ = myTransform.position.z;
				
				float tmp = 0.5f;
				
				for(int i=1; i<obj.Length; i++){
					float temp1 = myPosX - tmp * (myPosX - prevX) / Mathf.Sqrt(Mathf.Pow(myPosX-prevX,2) + Mathf.Pow(myPosZ - prevZ, 2));
					float temp2 = myPosZ - (myPosX - temp1) * (myPosZ - prevZ) / (myPosX - prevX);
					
					obj[i].transform.position = new Vector3(temp1, 0, temp2);
					pos[i] = obj[i].transform.position;
					savePos[i] = pos[i];
					tmp += 0.5f;
				}

			}
			
			if(stopMove){
					canMove = false;
			}
		}
	}
	
	/// <summary>
	/// When idx is 1, spawns one body prefab per frame at the positions of segments len-10 through
	/// len-1, so len must be at least 10. Any other idx spawns nothing.
	/// </summary>
	IEnumerator DropBody(int idx, int len){
		if(idx == 1){
			int j = len - 10;
			for(int i = j; i < len; i ++){
				GameObject _body = (GameObject)Instantiate(body);
				_body.transform.position = obj[i].transform.position;
				
				yield return true;
			}
		}
		
		yield break;
	}
	
	/// <summary>
	/// Death sequence. It stops steering and fire, destroys all objects tagged ball and item, and
	/// removes the head's collider. It then moves the head 0.4 along its own negative Z each frame,
	/// with a bubble following. Passing world Z -27 plays effect 4 once; below -30 it calls
	/// DieRolly on GameEngine and destroys this object.
	/// </summary>
	IEnumerator DieTiming(){
		stopMove = true;
		isShoot = false;
		isShootTorpedo = false;
		
		GameObject[] goBall = GameObject.FindGameObjectsWithTag("ball");

		foreach(GameObject bObj in goBall){
			Destroy(bObj);
		}		
		
		GameObject[] go = GameObject.FindGameObjectsWithTag("item");
	
		foreach(GameObject obj1 in go){
			Destroy(obj1);
		}
		
		bool dropHead = true;		
			
		if(obj[0].GetComponent<SphereCollider>() != null){
			Destroy(obj[0].GetComponent<SphereCollider>());
		}		
		
		GameObject bubbleObj = (GameObject)Instantiate(backBubble);

		while(dropHead){


			myTransform.Translate(new Vector3(0, 0, -0.4f));
			obj[0].transform.GetChild(0).renderer.material.SetTexture("_MainTex", mouthSmall);
			bubbleObj.transform.position = obj[0].transform.position;
			
			yield return true;
			
			if(myTransform.position.z < -27 && rollyDie){
				rollyDie = false;
				_audio.PlayEffect(4);
			}
			
			if(myTransform.position.z < -30){
				dropHead = false;
			}
		}
		_game.DieRolly();
		Destroy(gameObject);
		yield break;
	}	
	
	/// <summary>
	/// Plays the cut clip on this object's AudioSource 0.1 s after it is started.
	/// </summary>
	IEnumerator TimingAudio(){
		yield return new WaitForSeconds(0.1f);
		audio.clip = _cut;
		audio.Play();
	}
	
	/// <summary>
	/// idx 0 cuts seven segments from the tail; any other value adds seven; str is not read. In the
	/// cut branches and in the grow branch the last five active segments are rescaled to the taper.
	/// In every case previous is reset to the head, and the face returns to mouthSmall four frames
	/// later.
	/// </summary>
	public void LineLengthControl(int idx, string str){
		
		if(idx == 0){
			
			if(canCutRope){
				canCutRope = false;
				StartCoroutine(CutTiming());
				_audio.PlayEffect(10);
				face.renderer.material.SetTexture("_MainTex", mouthShut);
				
				
				// A cut from 13 or more hides the last seven segments; for example, 20 becomes 13
				// and segments 8 to 12 take the taper. At 7 or fewer, every segment but the head
				// goes and DieTiming starts. Lengths from 8 to 12 match neither branch, so the cut
				// removes nothing.
				if(_index >= 13){
				
					StartCoroutine(TimingAudio());
				
					for(int i = _index -7; i < _index; i ++){
						
						if(obj[i].GetComponent<SphereCollider>() != null){
							Destroy(obj[i].GetComponent<SphereCollider>());	
							obj[i].SetActiveRecursively(false);
	
						}
	
	
					}
					_index = _index - 7;
				
					obj[_index -1].transform.GetChild(0).localScale = new Vector3(0.2f, 0.2f, 0.2f);
					obj[_index -2].transform.GetChild(0).localScale = new Vector3(0.22f, 0.22f, 0.22f);
					obj[_index -3].transform.GetChild(0).localScale = new Vector3(0.24f, 0.24f, 0.24f);
					obj[_index -4].transform.GetChild(0).localScale = new Vector3(0.26f, 0.26f, 0.26f);
					obj[_index -5].transform.GetChild(0).localScale = new Vector3(0.28f, 0.28f, 0.28f);
					
				}else if(_index <= 7){
					for(int i = 1; i < _index; i++){
						if(obj[i].GetComponent<SphereCollider>() != null){
							Destroy(obj[i].GetComponent<SphereCollider>());			
							obj[i].SetActiveRecursively(false);
						}
					}
					_index = 1;
					_audio.PlayEffect(14);
					StartCoroutine(DieTiming());
				}
			
				face.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			}
			
		}else{
			face.renderer.material.SetTexture("_MainTex", mouthBig);
			// Growth adds seven segments if that stays within obj, otherwise fills up to
			// obj.Length. At full length neither branch runs and only the scales are reapplied.
			// Re-enabled segments get the physics material and a radius of 0.8, and their current
			// positions go into pos.
			if(_index < obj.Length - 7){
				for(int i= _index; i< _index + 7; i++){
					if(obj[i].GetComponent<SphereCollider>() == null){
						obj[i].AddComponent<SphereCollider>();			
						obj[i].SetActiveRecursively(true);
						obj[i].collider.material = _physics;
					}
					
					obj[i].GetComponent<SphereCollider>().radius = 0.8f;
					pos[i] = obj[i].transform.position;
					savePos[i] = obj[i].transform.position;
				}
				_index =_index + 7;
			}else if(_index >= obj.Length - 7 && _index < obj.Length){
				for(int i= _index;i < obj.Length; i++){
					if(obj[i].GetComponent<SphereCollider>() == null){
						obj[i].AddComponent<SphereCollider>();	
						obj[i].SetActiveRecursively(true);
						obj[i].collider.material = _physics;
					}
					obj[i].GetComponent<SphereCollider>().radius = 0.8f;
					pos[i] = obj[i].transform.position;
					savePos[i] = obj[i].transform.position;
				}	
				
				_index = obj.Length;
			}
			
			obj[_index -1].transform.GetChild(0).localScale = new Vector3(0.2f, 0.2f, 0.2f);
			obj[_index -2].transform.GetChild(0).localScale = new Vector3(0.22f, 0.22f, 0.22f);
			obj[_index -3].transform.GetChild(0).localScale = new Vector3(0.24f, 0.24f, 0.24f);
			obj[_index -4].transform.GetChild(0).localScale = new Vector3(0.26f, 0.26f, 0.26f);
			obj[_index -5].transform.GetChild(0).localScale = new Vector3(0.28f, 0.28f, 0.28f);
			
			// The five segments in front of the new taper return to the full 0.3 scale, undoing
			// the taper they had as the old tail.
			if(_index > 5){
				obj[_index -6].transform.GetChild(0).localScale = new Vector3(0.3f, 0.3f, 0.3f);
				obj[_index -7].transform.GetChild(0).localScale = new Vector3(0.3f, 0.3f, 0.3f);
				obj[_index -8].transform.GetChild(0).localScale = new Vector3(0.3f, 0.3f, 0.3f);
				obj[_index -9].transform.GetChild(0).localScale = new Vector3(0.3f, 0.3f, 0.3f);
				obj[_index -10].transform.GetChild(0).localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}
			
			face.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		}

		// Resets the reference point so the next steering step measures its distance from where
		// the head is now.
		previous = myTransform.position;
		isMoved = true;
		StartCoroutine(TimingFace());
		
	}	
	
	/// <summary>
	/// Waits four frames, then sets the face texture to mouthSmall.
	/// </summary>
	IEnumerator TimingFace(){
		yield return true;
		yield return true;
		yield return true;
		yield return true;
		face.renderer.material.SetTexture("_MainTex", mouthSmall);
	}
	
	/// <summary>
	/// Re-enables cutting 0.2 s after a cut.
	/// </summary>
	IEnumerator CutTiming(){
		yield return new WaitForSeconds(0.2f);
		canCutRope = true;
	}

	/// <summary>
	/// Restarts the 5 s bullet window from zero, even while one is already running.
	/// </summary>
	public void LineShooting(){
		isShoot = true;
		shootingTime = 0;
		gapShootTime = 0;
		firePosition = obj[0];
	}	

	public void LineShootingTorpedo(){
		isShootTorpedo = true;
		shootingTimeTorpedo = 0;
		gapShootTimeTorpedo = 0;
		firePositionTorpedo = obj[0];
	}	
	
	/// <summary>
	/// str must contain '_' followed by a 1-based segment number; a name ending in _3 hits segment
	/// index 2. Without '_', words[1] is out of range, and a non-numeric suffix makes int.Parse
	/// throw.
	/// </summary>
	public void Reaction(string str, Vector3 dir){
		string[] words = str.Split('_');
		int index = int.Parse(words[1]) -1;
		StartCoroutine(ReactionTiming(index, dir));
	}
	
	/// <summary>
	/// Pushes the hit segment and up to two neighbours on each side along dir for four frames. The
	/// offsets fall off with distance: 0.3/0.25/0.15 with big balls, 0.25/0.21/0.1 otherwise. pos
	/// is restored at once, so steering during the shake works from the undisturbed layout, and
	/// after four frames the segments snap to whatever pos holds then.
	/// </summary>
	IEnumerator ReactionTiming(int idx, Vector3 dir){
		Vector3 tmp = pos[idx];
		
		face.renderer.material.SetTexture("_MainTex", mouthBig);
		
		// Near the head only the following neighbours move; within two of _index only the
		// preceding ones; elsewhere both sides move.
		if(idx == 0 || idx == 1){
			Vector3 tmp1 = pos[idx+1];
			Vector3 tmp2 = pos[idx+2];
			
			if(GameInfo.ballBig){
				pos[idx] = pos[idx] + dir.normalized * 0.3f;
				pos[idx+1] = pos[idx+1] + dir.normalized * 0.25f;
				pos[idx+2] = pos[idx+2] + dir.normalized * 0.15f;
			}else{
				pos[idx] = pos[idx] + dir.normalized * 0.25f;
				pos[idx+1] = pos[idx+1] + dir.normalized * 0.21f;
				pos[idx+2] = pos[idx+2] + dir.normalized * 0.1f;
			}
			
			obj[idx].transform.position = pos[idx];
			obj[idx+1].transform.position = pos[idx+1];
			obj[idx+2].transform.position = pos[idx+2];
			
			pos[idx] = tmp;
			pos[idx+1] = tmp1;
			pos[idx+2] = tmp2;
	
			yield return true;
			yield return true;
			yield return true;
			yield return true;
	
			obj[idx].transform.position = pos[idx];
			obj[idx+1].transform.position = pos[idx+1];
			obj[idx+2].transform.position = pos[idx+2];


		}else if(idx >= _index -2 && idx >= 2){
			Vector3 tmp1 = pos[idx-1];
			Vector3 tmp2 = pos[idx-2];
			
			if(GameInfo.ballBig){
				pos[idx] = pos[idx] + dir.normalized * 0.3f;
				pos[idx-1] = pos[idx-1] + dir.normalized * 0.25f;
				pos[idx-2] = pos[idx-2] + dir.normalized * 0.15f;
			}else{
				pos[idx] = pos[idx] + dir.normalized * 0.25f;
				pos[idx-1] = pos[idx-1] + dir.normalized * 0.21f;
				pos[idx-2] = pos[idx-2] + dir.normalized * 0.1f;
			}
			obj[idx].transform.position = pos[idx];
			obj[idx-1].transform.position = pos[idx-1];
			obj[idx-2].transform.position = pos[idx-2];
			
			pos[idx] = tmp;
			pos[idx-1] = tmp1;
			pos[idx-2] = tmp2;
	
			yield return true;
			yield return true;
			yield return true;
			yield return true;
	
			obj[idx].transform.position = pos[idx];
			obj[idx-1].transform.position = pos[idx-1];
			obj[idx-2].transform.position = pos[idx-2];

		}else{
			Vector3 tmp1 = pos[idx-1];
			Vector3 tmp2 = pos[idx+1];
			Vector3 tmp3 = pos[idx-2];
			Vector3 tmp4 = pos[idx+2];
			
			if(GameInfo.ballBig){
				pos[idx] = pos[idx] + dir.normalized * 0.3f;
				pos[idx-1] = pos[idx-1] + dir.normalized * 0.25f;
				pos[idx+1] = pos[idx+1] + dir.normalized * 0.25f;
				pos[idx-2] = pos[idx-2] + dir.normalized * 0.15f;
				pos[idx+2] = pos[idx+2] + dir.normalized * 0.15f;
			}else{
				pos[idx] = pos[idx] + dir.normalized * 0.25f;
				pos[idx-1] = pos[idx-1] + dir.normalized * 0.21f;
				pos[idx+1] = pos[idx+1] + dir.normalized * 0.21f;
				pos[idx-2] = pos[idx-2] + dir.normalized * 0.1f;
				pos[idx+2] = pos[idx+2] + dir.normalized * 0.1f;
			}
			
			obj[idx].transform.position = pos[idx];
			obj[idx-1].transform.position = pos[idx-1];
			obj[idx+1].transform.position = pos[idx+1];
			obj[idx-2].transform.position = pos[idx-2];
			obj[idx+2].transform.position = pos[idx+2];
			
			pos[idx] = tmp;
			pos[idx-1] = tmp1;
			pos[idx+1] = tmp2;
			pos[idx-2] = tmp3;
			pos[idx+2] = tmp4;
			
			yield return true;
			yield return true;
			yield return true;
			yield return true;

			obj[idx].transform.position = pos[idx];
			obj[idx-1].transform.position = pos[idx-1];
			obj[idx+1].transform.position = pos[idx+1];
			obj[idx-2].transform.position = pos[idx-2];
			obj[idx+2].transform.position = pos[idx+2];
		}
		
		face.renderer.material.SetTexture("_MainTex", mouthSmall);
		// Raised only after the shake has finished and the face has been reset.
		GameInfo.ballCollider = true;
	}
	
	// fever
	public void ChangeColor(int idx){
		
		StartCoroutine(ChangeColorTiming(idx));
	}
		
	/// <summary>
	/// Fever tint on the head's _Emission colour, stepping once every two frames. idx 0 fades grey
	/// from 82/255 to black over 82 steps, holds for 3 s, then fades back. Any other idx lowers red
	/// by 1 while green and blue rise by 1.44, reaching about (0, 200, 200) of 255 after 82 steps,
	/// then reverses. Both end by setting 0.32156864, which is 82/255, the starting grey.
	/// </summary>
	IEnumerator ChangeColorTiming(int idx){
		bool temp = true;
		_audio.PlayEffect(15);
		if(idx == 0){
			float tmp1 = 82;
			while(temp){
				obj[0].transform.GetChild(0).renderer.material.SetColor("_Emission", new Color( tmp1/255f, tmp1/255f, tmp1/255f, 1));
				
				tmp1 -= 1;
				
				if(tmp1 <=0){
					temp = false;
				}
				yield return true;
				yield return true;
			}
			
			yield return new WaitForSeconds(3);
			temp = true;
			while(temp){
				obj[0].transform.GetChild(0).renderer.material.SetColor("_Emission", new Color( tmp1/255f, tmp1/255f, tmp1/255f, 1));
				
				tmp1 += 1;
				
				if(tmp1 >= 82){
					temp = false;
					tmp1 = 0.32156864f;
					obj[0].transform.GetChild(0).renderer.material.SetColor("_Emission", new Color( tmp1, tmp1, tmp1, 1));
				}
				yield return true;
				yield return true;
			}
			
		}else{
			
			float tmp1 = 82;
			float tmp2 = 82;
			float tmp3 = 82;
			
			while(temp){
				obj[0].transform.GetChild(0).renderer.material.SetColor("_Emission", new Color( tmp1/255f, tmp2/255f, tmp3/255f, 1));

				tmp1 -= 1;
				tmp2 += 1.44f;
				tmp3 += 1.44f;
				
				if(tmp1 <=0){
					temp = false;
				}
				yield return true;
				yield return true;
			}
			
			yield return new WaitForSeconds(3);
			temp = true;
			while(temp){
				obj[0].transform.GetChild(0).renderer.material.SetColor("_Emission", new Color( tmp1/255f, tmp2/255f, tmp3/255f, 1));

				tmp1 += 1;
				tmp2 -= 1.44f;
				tmp3 -= 1.44f;
				
				if(tmp1 >= 82){
					temp = false;
					tmp1 = 0.32156864f;
					obj[0].transform.GetChild(0).renderer.material.SetColor("_Emission", new Color( tmp1, tmp1, tmp1, 1));
				}
				yield return true;
				yield return true;
			}
		}
	}
	
}
