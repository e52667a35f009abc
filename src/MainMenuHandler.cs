/*
 * Runs the main menu: it turns on the ad view through an Android plugin class, resets pause, time
 * scale and button flags in GameInfo, and accepts presses after half a second. Update raycasts
 * from the mouse each frame and maps the hit collider's name to an action. checkOne and checkTwo
 * stop a second press from starting while one is handled. Each choice plays a pop at its button,
 * shrinks the rope links and waits for the pop to be gone. It then asks MenuController for the
 * next menu and removes this object, except more games, which keeps the menu with its buttons
 * hidden until RestoreState.
 */
using UnityEngine;
using System.Collections;

public class MainMenuHandler : MonoBehaviour {
	public GameObject _title;
	public GameObject playCollider;
	public GameObject continueCollider;
	public GameObject helpCollider;
	public GameObject moreCollier;
	public GameObject storeKit;
	public GameObject pop;
	public GameObject moreGames;
	public GameObject pollyFake;//로프처럼 쓰일거임
	private GameObject instantiatedPop;
	public GameObject _center;
	public GameObject _centerSelect;
	private bool useButton;
	private PackedSprite ps;
	public GameObject[] popMenu;

	private MenuController mc;
	private GameEngine _game;
	private AudioControl _audio;
	private AndroidJavaClass TapJoy;

	/// <summary>
	/// Cleared on each accepted mouse press so that later presses are ignored.
	/// </summary>
	private bool checkOne = true;
	/// <summary>
	/// Stops a second PopTiming from doing anything; only MakeCanClick sets it again.
	/// </summary>
	private bool checkTwo = true;
	
	RaycastHit myhit = new RaycastHit();
	Ray myray = new Ray();

	void Start () {
		TapJoy = new AndroidJavaClass("com.solremex.cn.TapJoyPluginActivity");
		TapJoy.CallStatic("SetAdViewEnable", true);
		
		if(GameInfo.gameCenter){
			_center.active = true;
		}else{
			_center.active = false;
		}
		
		GameObject gameEngine = GameObject.Find("_GameEngine");
		mc = gameEngine.GetComponent<MenuController>();
		_game = gameEngine.GetComponent<GameEngine>();
		_audio = gameEngine.GetComponent<AudioControl>();
		_audio.PlayEffect(4);
		
		Resources.UnloadUnusedAssets();
		GameInfo.gameState = GameInfo.GameStates.none;
		GameInfo.isPause = false;
		GameInfo.checkButton = true;
		AudioListener.pause = false;
		Time.timeScale = 1;
		GameInfo.forMainBtn = true;
		
		StartCoroutine( MoveTiming() );
	}
	
	/// <summary>
	/// TouchedButton checks useButton, so presses are refused for the first 0.5 seconds after
	/// Start.
	/// </summary>
	IEnumerator MoveTiming(){
		yield return new WaitForSeconds(0.5f);
		useButton = true;
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && GameInfo.forMainBtn){//뒤로가기버튼
			Application.Quit();
		}
		
		// The ray is cast every frame, but it is acted on only for a left-button press that frame;
		// hits beyond 50 units are ignored.
		myray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(myray, out myhit, 50)){
			// checkOne allows one press at a time; it is restored here for unknown colliders, by
			// TouchedButton for a refused press or the Game Center button, and otherwise by
			// MakeCanClick.
			if(Input.GetMouseButtonDown (0) && checkOne){//마우스 왼쪽 버튼이 클릭되면
			checkOne = false;
				if(myhit.collider.name == "B_Continue"){
					TouchedButton("continue");
				}else if(myhit.collider.name == "B_Play"){
					TouchedButton("newgame");
				}else if(myhit.collider.name == "B_More"){
					TouchedButton("moregames");
				}else if(myhit.collider.name == "B_Help"){
					TouchedButton("record");
				}else if(myhit.collider.name == "GameCenter"){
					TouchedButton("gamecenter");
				}else{
					checkOne = true;
				}
			}
		}
	}
	
	void TouchedButton(string act){
		if( act != null && !GameInfo.waitForPay && useButton && !GameInfo.clickGameCenter) {
			switch( act ){
				case "continue":
					StartCoroutine( PopTiming(2) );
				break;
			
				case "newgame":
					StartCoroutine( PopTiming(1) );
				break;
				
				case "moregames":
					// Clearing forMainBtn keeps the back key in Update from quitting while the
					// more-games screen is up.
					GameInfo.forMainBtn = false;
					_title.active = false;
					StartCoroutine( PopTiming(4) );
				break;
				
				case "record":
					StartCoroutine( PopTiming(3) );
				break;
				
				case "gamecenter":
					TouchedGameCenter();
					checkOne = true;
				break;
			}
		}else{
			checkOne = true;
		}
	}
	
	void TouchedGameCenter(){
		if(!GameInfo.clickGameCenter){
			GameInfo.clickGameCenter = true;
			_audio.MenuClick();
			Instantiate(_centerSelect);
		}
	}

	/// <summary>
	/// idx picks the button: 1 play at popMenu[1], 2 continue at popMenu[0], 3 help at popMenu[2],
	/// 4 more games at popMenu[3]. If checkTwo is already cleared, the coroutine ends at once.
	/// </summary>
	IEnumerator PopTiming(int idx) {
		if(checkTwo){
			checkTwo = false;
			_audio.PlayEffect(18);
			instantiatedPop = Instantiate(pop) as GameObject;
			ps = instantiatedPop.GetComponent<PackedSprite>();
			switch(idx){
				case 1:
					instantiatedPop.transform.position = popMenu[1].transform.position;
					popMenu[1].SetActiveRecursively(false);
					playCollider.active = false;
					ps.PlayAnim("Pop");
	
					// Sets the first 20 entries of RopeMenuControl.obj to scale 0.6, so obj needs
					// at least 20 items.
					for(int i=0; i<20; i++){
						pollyFake.GetComponent<RopeMenuControl>().obj[i].transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
					}
					
					bool temp = true;
					// Polls once per frame until instantiatedPop reads as null, which Unity
					// reports after it is destroyed; the menu change waits for that.
					while(temp){
						yield return true;
						if( instantiatedPop == null ) {
							temp = false;
						}
					}
					// In MenuController, menu 5 instantiates the gameMode prefab.
					mc.ChangeMenu(5);
					Destroy( this.gameObject );
				break;
				
				case 2:
					instantiatedPop.transform.position = popMenu[0].transform.position;
					popMenu[0].SetActiveRecursively(false);
					continueCollider.active = false;
					ps.GetComponent<PackedSprite>().PlayAnim("Pop");
	
					for(int i=0; i<20; i++){
						pollyFake.GetComponent<RopeMenuControl>().obj[i].transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
					}
					
					bool temp1 = true;
					while(temp1){
						yield return true;
						if( instantiatedPop == null ) {
							temp1 = false;
						}
					}
					// Menu 10 does nothing in MenuController, so the step that acts is the
					// engine's Ready call.
					mc.ChangeMenu(10);
					_game.Ready("continue");
					Destroy( this.gameObject );
				break;
				
				case 3:
					instantiatedPop.transform.position = popMenu[2].transform.position;
					popMenu[2].SetActiveRecursively(false);
					helpCollider.active = false;
					ps.GetComponent<PackedSprite>().PlayAnim("Pop");
	
					for(int i=0; i<20; i++){
						pollyFake.GetComponent<RopeMenuControl>().obj[i].transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
					}
					
					bool temp2 = true;
					while(temp2){
						yield return true;
						if( instantiatedPop == null ) {
							temp2 = false;
						}
					}
					// ChangeMenu(10) is a no-op; ChangeMenu(1) then instantiates the record
					// prefab.
					mc.ChangeMenu(10);
					mc.ChangeMenu(1);
					Destroy( this.gameObject );
				break;
				
				case 4:
					instantiatedPop.transform.position = popMenu[3].transform.position;
					popMenu[3].SetActiveRecursively(false);
					moreCollier.active = false;
					ps.GetComponent<PackedSprite>().PlayAnim("Pop");
					for(int i=0; i<20; i++){
						pollyFake.GetComponent<RopeMenuControl>().obj[i].transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
					}
					
					bool temp3 = true;
					while(temp3){
						yield return true;
						if( instantiatedPop == null ) {
							temp3 = false;
						}
					}
					
					// This object is not destroyed, and checkOne and checkTwo stay cleared, so the
					// menu becomes usable again only after RestoreState and MakeCanClick are
					// called.
					Instantiate(moreGames);
					popMenu[0].SetActiveRecursively(false);
					popMenu[1].SetActiveRecursively(false);
					popMenu[2].SetActiveRecursively(false);
					popMenu[3].SetActiveRecursively(false);
				break;
			}
			
		}
	}
	
	/// <summary>
	/// Turns the four buttons, the more-games collider and the title back on; the press flags are
	/// left to MakeCanClick.
	/// </summary>
	public void RestoreState(){
		popMenu[0].SetActiveRecursively(true);
		popMenu[1].SetActiveRecursively(true);
		popMenu[2].SetActiveRecursively(true);
		popMenu[3].SetActiveRecursively(true);
		moreCollier.active = true;
		_title.active = true;
	}
	
	public void MakeCanClick(){
		checkOne = true;
		checkTwo = true;
	}
	
	/// <summary>
	/// Only idx 1 opens the store prefab; any other value does nothing.
	/// </summary>
	public void StoreKitHandle(int idx){
		if(idx == 1){
			Instantiate(storeKit);
		}
	}
}
