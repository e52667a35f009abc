/*
 * Runs the star and life bonus tally on a level complete screen. Start hides two buttons, fills
 * the life label from the shared GameInfo state, and starts the GiveStar coroutine when the star
 * count is 1, 2 or 3; any other count shows the buttons at once. GiveStar spawns star clones under
 * the parent object and adds the star points to the score of the current mode. It then turns each
 * remaining life into 1000 points, paced by short waits and a sound, and calls
 * PlayerPrefsX.SetGameData or SetFreeGameData. When the tally ends it reveals the buttons, sets
 * clickContinue on the parent CompleteControl and calls AddStarScore on GameEngine. ShowContinue
 * is a separate public entry that shows the continue button and advances the level counter of the
 * current mode.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start needs a scene object named _GameEngine and a parent that carries a CompleteControl whose
/// gui object has a TextMesh. Without them the lookups in Start come back null and a later
/// dereference throws.
/// </summary>
public class StarControl : MonoBehaviour {

	/// <summary>
	/// Prefab cloned once per star earned. Each clone is parented to this object's parent and
	/// placed at one of three fixed local slots with x = -4.023, 0 or 3.933.
	/// </summary>
	public GameObject star;
	/// <summary>
	/// Label showing remaining lives as "lives = lives × 1000". Start tints it and sets the opening
	/// text, and GiveStar counts it down one life at a time.
	/// </summary>
	public GameObject leftLife;
	/// <summary>
	/// Hidden in Start and activated either at the end of GiveStar or at once when there is no star
	/// to award; ShowContinue also activates it.
	/// </summary>
	public GameObject _continue;
	/// <summary>
	/// Activated only alongside _continue, in the no-star branch of Start and at the end of
	/// GiveStar; ShowContinue leaves it as it is.
	/// </summary>
	public GameObject _goToMain;
	/// <summary>
	/// Prefab cloned under the parent at the end of GiveStar, and only when
	/// GameInfo.showCongraturation is set at that moment.
	/// </summary>
	public GameObject congraturation;
	
	/// <summary>
	/// Components fetched by name from the _GameEngine object in Start. _audio plays the tally
	/// sound and _game receives the MinusLife and AddStarScore calls. A failed lookup leaves the
	/// field null.
	/// </summary>
	private AudioControl _audio;
	private GameEngine _game;
	private MenuController _menu;
	
	/// <summary>
	/// Score text taken from the parent CompleteControl's gui object; every score display update in
	/// GiveStar writes to it.
	/// </summary>
	private TextMesh gt;
	
	/// <summary>
	/// Wires up references, prepares the life label and picks the path from GameInfo.star. The
	/// order matters: gt and the components must be assigned here before GiveStar first touches
	/// them after its opening wait.
	/// </summary>
	void Start () {
		
		// Both buttons stay hidden until the tally finishes, or until the star check below finds
		// nothing to award.
		_continue.SetActiveRecursively(false);
		_goToMain.SetActiveRecursively(false);
		
		// The local variable has the same name as the GameEngine component type, so the next line
		// must write global::GameEngine to name the type. If no object named _GameEngine exists,
		// Find returns null and the GetComponent call throws.
		GameObject GameEngine = GameObject.Find("_GameEngine");
		// The string form of GetComponent returns a plain Component, and the as cast yields null
		// rather than throwing if the component is absent or of another type.
		_game = GameEngine.GetComponent("GameEngine") as global::GameEngine;
		
		_audio = GameEngine.GetComponent("AudioControl") as AudioControl;
		_menu = GameEngine.GetComponent("MenuController") as MenuController;
		
		// Chain of lookups: the parent's CompleteControl, then its gui object, then that object's
		// TextMesh. A missing CompleteControl gives null after the cast, and reading gui from it
		// throws.
		gt = ((CompleteControl)transform.parent.GetComponent(typeof(CompleteControl))).gui.GetComponent(typeof(TextMesh)) as TextMesh;
		
		// Fixed opaque colour with red 1.0, green 0.871 and blue 0.0, applied through the label's
		// renderer material before any text is set.
		leftLife.GetComponent<TextMesh>().renderer.material.color = new Color(1.0f, 0.871f, 0.0f, 1.0f);
		// The label reads the life count of the current mode and shows its worth at 1000 points
		// per life. For example, 3 lives shows "3 = 3000", the same rate GiveStar later adds to
		// the score per life.
		if(GameInfo.gameMode == GameInfo.MODE_MAIN){
			leftLife.GetComponent<TextMesh>().text = GameInfo.life.ToString() + " = " + (GameInfo.life * 1000).ToString();
		}else{
			leftLife.GetComponent<TextMesh>().text = GameInfo.lifeFree.ToString() + " = " + (GameInfo.lifeFree * 1000).ToString();
		}
		
		// Only star counts 1, 2 and 3 start the tally, and each branch passes the value it just
		// tested. A count of 0, a negative count or anything above 3 falls to the else branch.
		if(GameInfo.star == 3)
			StartCoroutine(GiveStar(3));
		else if(GameInfo.star == 2)
			StartCoroutine(GiveStar(2));
		else if(GameInfo.star == 1)
			StartCoroutine(GiveStar(1));
		else{
			// With no star, no points are added and nothing is saved here. The buttons appear and
			// clickContinue is set, but unlike the end of GiveStar, GameInfo.checkButton is not
			// set and AddStarScore is not called.
			_continue.SetActiveRecursively(true);
			_goToMain.SetActiveRecursively(true);
			((CompleteControl)transform.parent.GetComponent(typeof(CompleteControl))).clickContinue = true;
		}
	}
	
	/// <summary>
	/// Coroutine that plays the tally for idx stars. Star points are 500 for one star, 1000 for two
	/// and 2000 for three, added in one step before the counting loops. After that, 1000 is added
	/// per remaining life, one life every 0.5 seconds. Worked example: main mode, score 4000, idx 2
	/// and 3 lives ends at 4000 + 1000 + 3000 = 8000, after waits of 0.4 + 0.5 + 1.5 seconds. An
	/// idx outside 1 to 3 adds nothing and goes straight to the ending.
	/// </summary>
	IEnumerator GiveStar(int idx){
		// Every wait in this method uses WaitForSeconds, so it runs in scaled game time and
		// stretches or stalls with Time.timeScale.
		yield return new WaitForSeconds(.4f);
		if(idx == 1){
			// In every idx branch the first star takes the left slot. Its local position is set
			// after parenting, so the coordinates are measured in the parent's space.
			GameObject Bobj = Instantiate(star) as GameObject;
			Bobj.transform.parent = transform.parent;
			Bobj.transform.localPosition = new Vector3(-4.023f, 4.6f, -9.325f);
			
			if(GameInfo.gameMode == GameInfo.MODE_MAIN){
				// currentPoint and score are both set to the new total before the display loop
				// runs. The loop then walks up from score - 500.
				GameInfo.currentPoint = GameInfo.score + 500;
				GameInfo.score = GameInfo.currentPoint;
				// Writes 51 values, from the old score to the new one in steps of 10. For example,
				// 1200 becomes 1210 and so on up to 1700. There is no yield inside the loop, so
				// all the writes happen within one frame and the text ends on the new total. Since
				// 500 is a multiple of 10, the last value equals score exactly.
				for(int i=GameInfo.score-500;i<=GameInfo.score;i+=10){
						gt.text = i.ToString();
				}
				
				// Sound effect 7 marks each star shown and each life converted in this method.
				_audio.PlayEffect(7);
				// The switch value is read once on entry, so the MinusLife calls inside a case
				// cannot change which case runs. Each case does one step per life: wait 0.5 s,
				// play the sound, call MinusLife, set the label to the next lower count from
				// hard-coded text, add 1000 and show the total. A life count outside 1 to 5
				// matches no case, so no life bonus is added.
				switch(GameInfo.life){
				case 1: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						// Unlike the star loops, the score text here jumps straight to the new
						// total for each life.
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 2: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 3: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 4: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				// Five lives take five steps and 2.5 seconds of waits, adding 5000 in all, while
				// the label counts down "4 = 4000" to "0 = 0".
				case 5: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "4 = 4000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						break;
				}
				// Called after the life switch in main mode whatever the life count, including
				// counts that matched no case.
				PlayerPrefsX.SetGameData();
			}else{
				// Free mode mirrors the main branch step for step but reads and writes scoreFree,
				// currentPointFree and lifeFree. The main mode totals stay untouched here.
				GameInfo.currentPointFree = GameInfo.scoreFree + 500;
				GameInfo.scoreFree = GameInfo.currentPointFree;
				for(int i=GameInfo.scoreFree-500;i<=GameInfo.scoreFree;i+=10){
						gt.text = i.ToString();
				}
				
				_audio.PlayEffect(7);
				// Same per-life steps as the main switch, keyed on lifeFree and using the same
				// hard-coded label strings. MinusLife is called the same way, since this class
				// passes it no mode.
				switch(GameInfo.lifeFree){
				case 1: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 2: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 3: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 4: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 5: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "4 = 4000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						break;
				}
				// The free mode counterpart of the save call, reached after the lifeFree switch.
				PlayerPrefsX.SetFreeGameData();
			}
			
		}else if(idx == 2){
			// The two-star path reuses the one-star pattern, with a 0.5 s pause and a second star
			// between two 500 point loops.
			GameObject Bobj = Instantiate(star) as GameObject;
			Bobj.transform.parent = transform.parent;
			Bobj.transform.localPosition = new Vector3(-4.023f, 4.6f, -9.325f);
			
			if(GameInfo.gameMode == GameInfo.MODE_MAIN){
				// Both stars' 1000 points are booked at once. The first loop walks from score -
				// 1000 to score - 500, and the second walks the last 500. For example, 2000
				// becomes 3000: the text rests on 2500 during the pause, then ends on 3000.
				GameInfo.currentPoint = GameInfo.score + 1000;
				GameInfo.score = GameInfo.currentPoint;
				for(int i=GameInfo.score - 1000;i<=GameInfo.score-500;i+=10){
						gt.text = i.ToString();
				}
				
				_audio.PlayEffect(7);
				// Half-second gap between the first and second star. Meanwhile the score text
				// shows the halfway value.
				yield return new WaitForSeconds(.5f);
				// The second star takes the centre slot at x = 0.
				GameObject Bobj2 = Instantiate(star) as GameObject;
				Bobj2.transform.parent = transform.parent;
				Bobj2.transform.localPosition = new Vector3(0.0f, 4.6f, -9.325f);
				
				for(int i=GameInfo.score - 500;i<=GameInfo.score;i+=10){
						gt.text = i.ToString();
				}
				_audio.PlayEffect(7);
				// Life bonus as in the one-star path, starting from the total that already
				// includes both stars.
				switch(GameInfo.life){
				case 1: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 2: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 3: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 4: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 5: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "4 = 4000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						break;
				}
				// Reached after the life steps, so the saved main mode data includes both the star
				// and the life points.
				PlayerPrefsX.SetGameData();
			}else{
				// Free mode version of the two-star path, using scoreFree and lifeFree with the
				// same 1000 split into two halves of 500.
				GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
				GameInfo.scoreFree = GameInfo.currentPointFree;
				for(int i=GameInfo.scoreFree - 1000;i<=GameInfo.scoreFree-500;i+=10){
						gt.text = i.ToString();
				}
				
				_audio.PlayEffect(7);
				yield return new WaitForSeconds(.5f);
				GameObject Bobj2 = Instantiate(star) as GameObject;
				Bobj2.transform.parent = transform.parent;
				Bobj2.transform.localPosition = new Vector3(0.0f, 4.6f, -9.325f);
				
				for(int i=GameInfo.scoreFree - 500;i<=GameInfo.scoreFree;i+=10){
						gt.text = i.ToString();
				}
				_audio.PlayEffect(7);
				// Same five hard-coded cases as every other life switch in this method. Only the
				// starting score differs.
				switch(GameInfo.lifeFree){
				case 1: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 2: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 3: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 4: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 5: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "4 = 4000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						break;
				}
				PlayerPrefsX.SetFreeGameData();
			}
		}
		else if(idx == 3){
			// The three-star path spawns the stars left, centre and right, each followed by a
			// loop, a sound and, before the next star, a 0.5 s wait.
			GameObject Bobj = Instantiate(star) as GameObject;
			Bobj.transform.parent = transform.parent;
			Bobj.transform.localPosition = new Vector3(-4.023f, 4.6f, -9.325f);
			
			if(GameInfo.gameMode == GameInfo.MODE_MAIN){
				// Three stars are worth 2000, split 500, 1000 and 500 across the three loops. For
				// example, score 0 becomes 2000, and the text rests on 500 after the first star
				// and 1500 after the second before ending on 2000.
				GameInfo.currentPoint = GameInfo.score + 2000;
				GameInfo.score = GameInfo.currentPoint;
				for(int i=GameInfo.score- 2000;i<=GameInfo.score-1500;i+=10){
						gt.text = i.ToString();
				}
				
				_audio.PlayEffect(7);
				yield return new WaitForSeconds(.5f);
				GameObject Bobj2 = Instantiate(star) as GameObject;
				Bobj2.transform.parent = transform.parent;
				Bobj2.transform.localPosition = new Vector3(0.0f, 4.6f, -9.325f);
				
				// The middle loop covers 1000 points, so it makes 101 writes from score - 1500 to
				// score - 500.
				for(int i=GameInfo.score - 1500;i<=GameInfo.score-500;i+=10){
						gt.text = i.ToString();
				}
				
				_audio.PlayEffect(7);
				yield return new WaitForSeconds(.5f);
				// The third star takes the right slot at x = 3.933. It is only ever spawned in
				// this path.
				GameObject Bobj3 = Instantiate(star) as GameObject;
				Bobj3.transform.parent = transform.parent;
				Bobj3.transform.localPosition = new Vector3(3.933f, 4.6f, -9.325f);
				
				for(int i=GameInfo.score - 500;i<=GameInfo.score;i+=10){
						gt.text = i.ToString();
				}
				_audio.PlayEffect(7);
				// The life bonus follows the three stars. For example, 2 lives add 2000 more, with
				// the label going "1 = 1000" then "0 = 0".
				switch(GameInfo.life){
				case 1: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 2: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 3: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 4: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
							break;
				case 5: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "4 = 4000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPoint = GameInfo.score + 1000;
						GameInfo.score = GameInfo.currentPoint;
						gt.text = GameInfo.score.ToString();
						break;
				}
				// Saves after both the 2000 star points and any life bonus have been added to
				// score.
				PlayerPrefsX.SetGameData();
			}else{
				// Free mode version of the three-star path, with the same 500, 1000 and 500 split
				// applied to scoreFree.
				GameInfo.currentPointFree = GameInfo.scoreFree + 2000;
				GameInfo.scoreFree = GameInfo.currentPointFree;
				for(int i=GameInfo.scoreFree- 2000;i<=GameInfo.scoreFree-1500;i+=10){
						gt.text = i.ToString();
				}
				
				_audio.PlayEffect(7);
				yield return new WaitForSeconds(.5f);
				GameObject Bobj2 = Instantiate(star) as GameObject;
				Bobj2.transform.parent = transform.parent;
				Bobj2.transform.localPosition = new Vector3(0.0f, 4.6f, -9.325f);
				
				for(int i=GameInfo.scoreFree - 1500;i<=GameInfo.scoreFree-500;i+=10){
						gt.text = i.ToString();
				}
				
				_audio.PlayEffect(7);
				yield return new WaitForSeconds(.5f);
				GameObject Bobj3 = Instantiate(star) as GameObject;
				Bobj3.transform.parent = transform.parent;
				Bobj3.transform.localPosition = new Vector3(3.933f, 4.6f, -9.325f);
				
				for(int i=GameInfo.scoreFree - 500;i<=GameInfo.scoreFree;i+=10){
						gt.text = i.ToString();
				}
				_audio.PlayEffect(7);
				// Life bonus on lifeFree, using the same hard-coded countdown texts as main mode.
				switch(GameInfo.lifeFree){
				case 1: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 2: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 3: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 4: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
							break;
				case 5: yield return new WaitForSeconds(.5f);
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "4 = 4000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "3 = 3000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "2 = 2000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "1 = 1000";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						yield return new WaitForSeconds(.5f);
						
						_audio.PlayEffect(7);
						_game.MinusLife();
						leftLife.GetComponent<TextMesh>().text = "0 = 0";
						GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
						GameInfo.scoreFree = GameInfo.currentPointFree;
						gt.text = GameInfo.scoreFree.ToString();
						break;
				}
				// The last save point in the method. Every path that matched an idx has now called
				// one of the two save methods.
				PlayerPrefsX.SetFreeGameData();
			}
		}
		
		// Runs after every idx, including values that matched no branch. The flag is cleared
		// before the prefab is cloned, so the clone appears once until the flag is set again. The
		// two 0.5 s waits bracket the spawn.
		if(GameInfo.showCongraturation){
			yield return new WaitForSeconds(.5f);
			GameInfo.showCongraturation = false;
			GameObject con = Instantiate(congraturation) as GameObject;
			con.transform.parent = transform.parent;				
			yield return new WaitForSeconds(.5f);
		}
		
		// Final step for every idx: show continue, set checkButton, mark clickContinue on the
		// parent CompleteControl, show goToMain, then call AddStarScore. Since this runs after the
		// last yield, AddStarScore is only called once all score updates and saves above are done.
		_continue.SetActiveRecursively(true);
		GameInfo.checkButton = true;
		((CompleteControl)transform.parent.GetComponent(typeof(CompleteControl))).clickContinue = true;
		
		_goToMain.SetActiveRecursively(true);
		
		_game.AddStarScore();
	}
	
	/// <summary>
	/// Shows only the continue button and adds one to playLevel in main mode or playLevelFree
	/// otherwise. Each call advances the counter again, so two calls move two levels. Then it sets
	/// clickContinue on the parent CompleteControl.
	/// </summary>
	public void ShowContinue(){
		Debug.Log("ShowContinue");
		_continue.SetActiveRecursively(true);
		
		// The same mode test used throughout this class picks which level counter advances.
		if(GameInfo.gameMode == GameInfo.MODE_MAIN){
			GameInfo.playLevel++;
		}else{
			GameInfo.playLevelFree++;
		}
		
		((CompleteControl)transform.parent.GetComponent(typeof(CompleteControl))).clickContinue = true;
	}
	
}
