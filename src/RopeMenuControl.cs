/*
 * Makes a chain of segment objects follow the pointer. Each fixed step maps the mouse position to
 * world x/z for the current screen type, moves the head (this object) there once the move exceeds
 * 0.5 units, and then LineMove re-lays the trailing obj segments at 0.5-unit spacing. pos keeps
 * the segment positions from the last layout, and LineMove reads them before overwriting them, so
 * the tail shifts back along its old path. Separately, a repeating CloseEyes call swaps textures
 * on obj[0]'s first child and, after a randomly chosen number of calls, plays an effect and spawns
 * a bubble above the head.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;


public class RopeMenuControl : MonoBehaviour {
	public static float ropeLimit = -10;
	public GameObject face;
	public Texture2D mouthBig;
	public Texture2D mouthSmall;
	public Texture2D closeEyes;
	public Texture2D mouthBig32;
	public Texture2D mouthSmall32;
	public Texture2D closeEyes32;
	public GameObject bubble;
	private bool playBubble;
	private GameObject instantiatedEffect;
	private AudioControl _audio;
	public GameObject[] obj;
	private int _index;
	private bool _switch = true;
	/// <summary>
	/// Segment positions as of the last layout, indexed like obj; with 50 slots, obj may hold at
	/// most 50 entries.
	/// </summary>
	private Vector3[] pos = new Vector3[50];
	private Vector3[] savePos = new Vector3[50];
	/// <summary>
	/// Last pointer target accepted as the head position; smaller moves leave it unchanged, so
	/// small motions add up until they cross the threshold.
	/// </summary>
	private Vector3 previous;
	private Vector3 dir;
	private float tempX;
	private float tempZ;
	private bool moveX;
	private bool moveZ;
	private int adjustX = 320;
	private int adjustY = 15;
	private int standardY = 30;
	private int standardYAdd = 30;
	private Transform myTransform;
	
	private int cnt;
	private int _value;
	private int rndNum;

	private bool stopMove;
	public bool canMove;
	
	private bool isMoved = true;

	private bool canGo = true;
	// Use this for initialization
	void Start () {
		// Only the first 20 segments are cached, so obj needs at least 20 entries; _index also
		// sets the 10-unit distance beyond which the whole chain is laid out at once.
		_index = 20;
		_audio = GameObject.Find("_GameEngine").GetComponent<AudioControl>();
		for(int a =0 ; a < _index; a++) {
			pos[a] = obj[a].transform.position;
		}
		
		// Objects on layer 8 no longer collide with one another.
		Physics.IgnoreLayerCollision(8, 8, true);
		myTransform = transform;
		
		if(GameInfo.oldGeneration) {
			mouthBig = mouthBig32;
			mouthSmall = mouthSmall32;
			closeEyes = closeEyes32;
		}
		
		// CloseEyes runs every second, starting one second from now.
		InvokeRepeating("CloseEyes", 1, 1);
		
		if(!GameInfo.oldGeneration) {
			adjustX = 640;
			adjustY = 30;
			standardY = 60;
			standardYAdd = 60;
		}
	}
	
	void FixedUpdate () {
			
			float tempPos_x = Input.mousePosition.x;
			float tempPos_y = Input.mousePosition.y;
			// Each case maps pixels linearly to world x and z, rounded to 0.1; e.g. in case 0, x =
			// 240 gives 19*240/480 - 9.5 = 0, and y = 400 gives 400*32/800 - 26 = -10, plus 0.5
			// because y is in 300-500, so z = -9.5.
			switch(GameInfo.screenType) {
			case 0:
				tempX = Mathf.Round((19 * tempPos_x / 480 - 9.5f) * 10) / 10;
				tempZ = Mathf.Round((tempPos_y * 32 / 800 - 26) * 10) / 10;
				if(tempPos_y < 300)	
					tempZ = tempZ;
				else if(tempPos_y >= 300 &&tempPos_y < 500)	
					tempZ += 0.5f;
				else if(tempPos_y >= 500)	
					tempZ +=1;  
				break;
			case 1:
				tempX = Mathf.Round((21 * tempPos_x / 320 - 10.5f) * 10) / 10;
				tempZ = Mathf.Round((tempPos_y * 32 / 480 - 26) * 10) / 10;
				if(tempPos_y < 300)	
					tempZ = tempZ;
				else if(tempPos_y >= 300 &&tempPos_y < 500)	
					tempZ += 0.5f;
				else if(tempPos_y >= 500)	
					tempZ +=1;
				break;
			case 2:
				tempX = Mathf.Round((18 * tempPos_x / 480 - 9) * 10) / 10;
				tempZ = Mathf.Round((tempPos_y * 32 / 854 - 26) * 10) / 10;
				if(tempPos_y < 300)	
					tempZ = tempZ;
				else if(tempPos_y >= 300 && tempPos_y < 500)	
					tempZ += 0.5f;
				else if(tempPos_y >= 500)	
					tempZ += 1;  
				break;
			case 3:
				tempX = Mathf.Round((18 * tempPos_x / 600 - 9) * 10) / 10;
				tempZ = Mathf.Round((tempPos_y * 30 / 1024 - 25) * 10) / 10;
				if(tempPos_y < 300)	
					tempZ = tempZ;
				else if(tempPos_y >= 300 &&tempPos_y < 500)	
					tempZ += 0.5f;
				else if(tempPos_y >= 500)	
					tempZ +=1;  
				break;
			case 4:
				tempX = Mathf.Round((17 * tempPos_x / 720 - 8.5f) * 10) / 10;
				tempZ = Mathf.Round((tempPos_y * 30 / 1280 - 25) * 10) / 10;
				if(tempPos_y < 300)	
					tempZ = tempZ;
				else if(tempPos_y >= 300 &&tempPos_y < 500)	
					tempZ += 0.5f;
				else if(tempPos_y >= 500)	
					tempZ +=1;  
				break;
			case 5:
				tempX = Mathf.Round((19.2f * tempPos_x / 800 - 9.6f) * 10) / 10;
				tempZ = Mathf.Round((tempPos_y * 30 / 1280 - 25) * 10) / 10;
				if(tempPos_y < 300)	
					tempZ = tempZ;
				else if(tempPos_y >= 300 &&tempPos_y < 500)	
					tempZ += 0.5f;
				else if(tempPos_y >= 500)	
					tempZ +=1;  
				break;
			case 6:
				tempX = Mathf.Round((20 * tempPos_x / 800 - 10) * 10) / 10;
				tempZ = Mathf.Round((tempPos_y * 30 / 1232 - 25) * 10) / 10;
				if(tempPos_y < 300)	
					tempZ = tempZ;
				else if(tempPos_y >= 300 &&tempPos_y < 500)	
					tempZ += 0.5f;
				else if(tempPos_y >= 500)	
					tempZ +=1;  
				break;
			case 7:
				tempX = Mathf.Round((17 * tempPos_x / 720 - 8.5f) * 10) / 10;
				tempZ = Mathf.Round((tempPos_y * 30 / 1232 - 25) * 10) / 10;
				if(tempPos_y < 300)	
					tempZ = tempZ;
				else if(tempPos_y >= 300 &&tempPos_y < 500)	
					tempZ += 0.5f;
				else if(tempPos_y >= 500)	
					tempZ +=1;  
				break;
			}
			if(tempZ > 2.5f) {
			
			}

			float distance = Vector3.Distance(new Vector3(tempX, 0, tempZ), previous);
			
			// Moves of 0.5 units or less leave the head and previous untouched.
			if(distance <= 0.5 &&distance > 0.3 && isMoved) {
				
			}
			else if(distance > 0.5 && isMoved) {
				isMoved = false;
				myTransform.position = new Vector3(tempX, 0, tempZ);
				pos[0] = new Vector3(tempX, 0, tempZ);
				savePos[0] = pos[0];
				float _x = myTransform.position.x - previous.x;
				float _z = myTransform.position.z - previous.z;
				int _count = 1;
			
				// With 20 cached segments this is 19*0.5 + 0.5 = 10 units.
				float _relatedDis = (_index - 1) * 0.5f + 0.5f;
				
				if(distance < _relatedDis) {
					// Finds how many segments go on the new line: for a distance of 1.2 the match
					// is ff = 1.0, when _count is 2, so two segments are placed between the new
					// head and previous.
					for(float ff = 0.5f; ff < 10 ; ff += 0.5f) {
						if(distance > ff &&distance <= ff + 0.5f) {
							LineMove(_x, _z, _count);
						}
						_count++;
					}
				} else {
					// A jump of 10 units or more passes 100, which is at least obj.Length, so
					// LineMove lays the whole chain straight behind the head.
					LineMove(_x, _z, 100);
				}
				
				previous = new Vector3(tempX, 0, tempZ);
			}
			isMoved = true;
	}
	void CloseEyes () {
		// Shows closeEyes on obj[0]'s first child; TimingCloseEyes puts mouthSmall there 0.1
		// seconds later.
		obj[0].transform.GetChild(0).renderer.material.SetTexture ("_MainTex", closeEyes);
		StartCoroutine(TimingCloseEyes());
	}
	
	/// <summary>
	/// Waits four frames, then puts mouthSmall on face.
	/// </summary>
	IEnumerator TimingFace () {
		yield return true;
		yield return true;
		yield return true;
		yield return true;
		face.renderer.material.SetTexture ("_MainTex", mouthSmall);
	}
	
	IEnumerator TimingCloseEyes () {
		yield return new WaitForSeconds(0.1f);
		obj[0].transform.GetChild(0).renderer.material.SetTexture ("_MainTex", mouthSmall);
		// A new interval of 2, 5 or 10 calls is drawn only after a bubble, since _switch is set
		// again then.
		if(_switch) {
			_switch = false;
			rndNum = Random.Range(0, 3);
		}
		if(rndNum == 0) 
			_value = 2;
		else if(rndNum == 1) 
			_value = 5;
		else {
			_value = 10;
		}
		// cnt restarts at 1 after a bubble, so with _value 5 the next bubble comes five calls
		// later; the first after start comes on the sixth call.
		if(cnt	== _value) {
			cnt = 0;
			_switch = true;
			// While GameInfo.waitForPay is set, the counter still resets but no sound or bubble
			// appears.
			if(!GameInfo.waitForPay) {
				_audio.PlayEffect(4);
				instantiatedEffect = Instantiate(bubble) as GameObject;
				instantiatedEffect.transform.position = new Vector3(obj[0].transform.position.x, 2, obj[0].transform.position.z);
				// Parented to this object so the bubble moves with the chain.
				instantiatedEffect.transform.parent = myTransform;
			}
		}
		cnt++;
	}
	
	/// <summary>
	/// idx is how many segments are placed on the line from the new head back toward previous; the
	/// rest take old positions shifted back idx slots.
	/// </summary>
	private void LineMove(float _x, float _z, int idx) {
		int _idx = idx;
		float _xx = _x;
		
		if(idx < obj.Length) {
			// _x is exactly zero when the rounded x did not change; stepping along z alone here
			// keeps the slope formulas from dividing by zero.
			if(_xx == 0) {
				float _dis = 0;
				for(int po = 1; po <= _idx; po++) {
					
					// The sign follows the direction of travel so segments trail toward previous:
					// moving toward -z puts them at increasing z.
					if(previous.z - myTransform.position.z > 0)
						_dis -= 0.5f;
					else 
						_dis += 0.5f;
					
					obj[po].transform.position = new Vector3(obj[0].transform.position.x, 0, obj[0].transform.position.z - _dis);
				}
				// Segment po takes the old position of segment po - _idx, moving the tail along
				// its earlier path.
				for(int po = _idx + 1; po < obj.Length; po++) {
					obj[po].transform.position = pos[po - _idx];
				}
				// pos is refreshed only after all placements because the loops above read its old
				// entries.
				for(int pp = 1; pp < obj.Length; pp++) {
					pos[pp] = obj[pp].transform.position;
					savePos[pp] = pos[pp];
				}
			} else {
				float x1 = previous.x;
				float z1 = previous.z;
				float x2 = myTransform.position.x;
				float z2 = myTransform.position.z;
				float _after=0;
				for(int po = 1; po <= _idx; po++) {
					_after += 0.5f;
					// Steps _after units from the head toward previous along the unit direction; z
					// then follows from the line's slope.
					float _tempX = x2 - _after * (x2 - x1) / Mathf.Sqrt(Mathf.Pow(x2 - x1, 2) + Mathf.Pow(z2 - z1, 2));
					float _tempZ = z2 - (x2 - _tempX) * (z2 - z1) / (x2 - x1);
					
					obj[po].transform.position = new Vector3(_tempX, 0, _tempZ);
				}
				for(int pp = _idx + 1; pp < obj.Length; pp++) {
					float _dis = Vector3.Distance(obj[pp - 1].transform.position, pos[pp- _idx]);
					
					// A gap above 0.5 or between 0.01 and 0.45 moves the segment 0.5 units from
					// its shifted old spot toward its predecessor; a gap of exactly 0 leaves it in
					// place, and any other gap takes the old spot.
					if(_dis > 0.5 || (_dis > 0.01f &&_dis < 0.45f)) {
						float x11 = obj[pp - 1].transform.position.x;
						float z11 = obj[pp - 1].transform.position.z;
						float x22 = pos[pp - _idx].x;
						float z22 = pos[pp - _idx].z;
						float _tempX = x22 - 0.5f * (x22 - x11) / Mathf.Sqrt(Mathf.Pow(x22 - x11, 2) + Mathf.Pow(z22 - z11, 2));
						float _tempZ = 0;
						// With equal x the slope is undefined, so z is set 0.5 from the
						// predecessor on the side of the old spot.
						if((x22 - x11) == 0) {
							if(z22 < z11)
								_tempZ = z11 - 0.5f;
							else 
								_tempZ = z11 + 0.5f;
						}
						else
							_tempZ = z22 - (x22 - _tempX) * (z22 - z11) / (x22 - x11);
							
						obj[pp].transform.position = new Vector3(_tempX, 0, _tempZ);
					} else if(_dis == 0) {
						continue;
					} else 
						obj[pp].transform.position = pos[pp - _idx];
				
				}
				for(int pp = 1; pp < obj.Length; pp++) {
					pos[pp] = obj[pp].transform.position;
					savePos[pp] = pos[pp];
				}
			}
			
			// canMove is cleared after the layout whenever stopMove is set.
			if(stopMove) {
				canMove = false;
			}
		} else {
			// Every segment goes in a straight line behind the head at 0.5-unit spacing, ignoring
			// the old path.
			if(_xx ==0) {
				float _dis = 0;
				
				for(int po = 1; po < obj.Length; po++) {
					
					if(previous.z - myTransform.position.z > 0)
						_dis -= 0.5f;
					else 
						_dis += 0.5f;
					
					obj[po].transform.position = new Vector3(obj[0].transform.position.x, 0, obj[0].transform.position.z - _dis);
					pos[po] = obj[po].transform.position;
					savePos[po] = pos[po];
				}
			} else {
				float x1 = previous.x;
				float z1 = previous.z;
				float x2 = myTransform.position.x;
				float z2 = myTransform.position.z;
				float _after= 0.5f;
				
				for(int po = 1; po < obj.Length; po++) {
					float _tempX = x2 - _after * (x2 - x1) / Mathf.Sqrt(Mathf.Pow(x2 - x1, 2) + Mathf.Pow(z2 - z1, 2));
					float _tempZ = z2 - (x2 - _tempX) * (z2 - z1) / (x2 - x1);
					
					obj[po].transform.position = new Vector3(_tempX, 0, _tempZ);
					pos[po] = obj[po].transform.position;
					savePos[po] = pos[po];
					_after += 0.5f;
				}
			}
			
			if(stopMove) {
				canMove = false;
			}
		}
	}
}
