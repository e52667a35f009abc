/*
 * Drives a horizontally swiped pack selector: Start loads saved progress, picks a starting pack
 * index and caches the MenuController, GameEngine and AudioControl on the "_GameEngine" object,
 * then calls Setup after 0.2 s unless skipAutoSetup is set. Each frame Update turns a mouse or
 * touch drag inside mouseRect into a fractional smoothValue, snaps currentValue to a whole index
 * on release, and otherwise eases smoothValue toward currentValue. A short tap calls CheckCanOpen,
 * which opens the level select for an unlocked pack. Escape or the bottom-left corner calls
 * TouchedButton to return to menu 0.
 */
using UnityEngine;
using System.Collections;

public class SwipeControl : MonoBehaviour { 
    // Enable or disable control
    public bool controlEnabled = true;
    // Enable or disable input
    public bool allowInput = true;
    // Set to true if you want to move to next item by clicking on the next or previous edge rect
    public bool clickEdgeToSwitch = true;
    // Set this to the GameObject prefab your control is attached to so each level links to the corresponding level select
    public GameObject selectLevel;
    // Set to true if you want to set up the control manually (you gotta call Setup at start then)
    public bool skipAutoSetup = false;
	/// <summary>
	/// Width of one item in control space; Setup derives partFactor = 1 / partWidth, so zero makes
	/// it infinite.
	/// </summary>
	public float partWidth; 
	// set the startvalue to the value you want to start with ( allowed are integers only )
	public int startValue;
    /// <summary>
    /// Whole item index the control settles on, clamped to 0..maxValue after a swipe; Setup
    /// overwrites the value Start chose with startValue.
    /// </summary>
    public int currentValue;
    // Maximum amount of items in your list
    public int maxValue;

    // The rect in which mouse/fingers must be/start in
    public Rect mouseRect;
    // The rects the program will search to switch to next/prev items if you use clickEdgeToSwitch
    public Rect leftEdgeRectForClickSwitch;
    public Rect rightEdgeRectForClickSwitch;
    bool touched = false;
    //Indicates in which mouse rect the mouse was hold down initially (0 = none, 1 = mouseRect)
    int mouseStartArea = 0;

    //The more responsive value (everything else will be derived from this float value)
    public float smoothValue = 0;
    //The start point for the control
    float smoothStartPos = 0;
    
	// internal partfactor calculation
	float partFactor = 1.0f;

    Vector3 pos;
    Vector2 tPos;

    /// <summary>
    /// Indexed by touch.fingerId; set to 1 when that finger's touch began inside mouseRect and
    /// cleared when it ends or is cancelled.
    /// </summary>
    int[] fingerStartArea = new int[5];

    float lastSmoothValue = 0;
    //How much smootValue needs to differentiate to currentValue to trigger a change 
    float smoothDragOffset = 0.2f;
    /// <summary>
    /// Last five smoothValue samples, newest at index 0; their average gives the drag speed used to
    /// extrapolate the release position.
    /// </summary>
    float[] prevSmoothValue = new float[5];
    private float realtimeStamp;
    private float xVelocity;
    public float maxSpeed = 20;
    Vector2 mStartPos;
	
	/// <summary>
	/// Maps control space to screen space; Update applies its inverse to pointer positions, so with
	/// identity the rects are in screen pixels measured from the top.
	/// </summary>
	public Matrix4x4 matrix = Matrix4x4.identity;

    private float _width;
    private float _height;

    private MenuController mc;

    /// <summary>
    /// Compared with the squared distance a touch moved, so 800 allows about 28 units; mouse taps
    /// use 25, that is 5 units.
    /// </summary>
    int touchCheckValue = 800;

    private GameEngine _game;
    private AudioControl _audio;

	/// <summary>
	/// Runs up to the yield before the first Update, so the cached components and screen size are
	/// ready for input; Setup follows 0.2 s later, and until then partFactor stays 1. Progress is
	/// loaded first because the pack choice reads maxLevel or maxLevelFree.
	/// </summary>
	IEnumerator Start () {
		//LEVEL
        if (GameInfo.gameMode == GameInfo.MODE_MAIN)
         PlayerPrefsX.GetGameData();
        else
         PlayerPrefsX.GetFreeGameData();

        if (GameInfo.oldGeneration)
        {
            touchCheckValue = 800;
        }
        else
        {
            touchCheckValue = 800;
        }

        // Clamping allows indices 0..5, while the progress mapping below yields at most 4.
        maxValue = 5;

        // Starts on index packNum - 1, lowered to the highest one unlocked: index k needs maxLevel
        // above 9k. Example: packNum 4 with maxLevel 20 gives 2, since 20 > 18 but not > 27. Pack
        // numbers outside 1..5 leave currentValue unchanged.
        if (GameInfo.gameMode == GameInfo.MODE_MAIN)
        {
            if (GameInfo.packNum == 1)
            {
                currentValue = 0;
            }
            else if (GameInfo.packNum == 2)
            {
                if (GameInfo.maxLevel > 9)
                    currentValue = 1;
                else
                    currentValue = 0;
            }
            else if (GameInfo.packNum == 3)
            {
                if (GameInfo.maxLevel > 18)
                    currentValue = 2;
                else if (GameInfo.maxLevel <= 18 && GameInfo.maxLevel > 9)
                    currentValue = 1;
                else
                    currentValue = 0;
            }
            else if (GameInfo.packNum == 4)
            {
                if (GameInfo.maxLevel > 27)
                    currentValue = 3;
                else if (GameInfo.maxLevel <= 27 && GameInfo.maxLevel > 18)
                    currentValue = 2;
                else if (GameInfo.maxLevel <= 18 && GameInfo.maxLevel > 9)
                    currentValue = 1;
                else
                    currentValue = 0;
            }
            else if (GameInfo.packNum == 5)
            {
                if (GameInfo.maxLevel > 36)
                    currentValue = 4;
                else if (GameInfo.maxLevel <= 36 && GameInfo.maxLevel > 27)
                    currentValue = 3;
                else if (GameInfo.maxLevel <= 27 && GameInfo.maxLevel > 18)
                    currentValue = 2;
                else if (GameInfo.maxLevel <= 18 && GameInfo.maxLevel > 9)
                    currentValue = 1;
                else
                    currentValue = 0;
            }
        }
        else
        {
            // Same mapping for the other game mode, read from maxLevelFree.
            if (GameInfo.packNum == 1)
            {
                currentValue = 0;
            }
            else if (GameInfo.packNum == 2)
            {
                if (GameInfo.maxLevelFree > 9)
                    currentValue = 1;
                else
                    currentValue = 0;
            }
            else if (GameInfo.packNum == 3)
            {
                if (GameInfo.maxLevelFree > 18)
                    currentValue = 2;
                else if (GameInfo.maxLevelFree <= 18 && GameInfo.maxLevelFree > 9)
                    currentValue = 1;
                else
                    currentValue = 0;
            }
            else if (GameInfo.packNum == 4)
            {
                if (GameInfo.maxLevelFree > 27)
                    currentValue = 3;
                else if (GameInfo.maxLevelFree <= 27 && GameInfo.maxLevelFree > 18)
                    currentValue = 2;
                else if (GameInfo.maxLevelFree <= 18 && GameInfo.maxLevelFree > 9)
                    currentValue = 1;
                else
                    currentValue = 0;
            }
            else if (GameInfo.packNum == 5)
            {
                if (GameInfo.maxLevelFree > 36)
                    currentValue = 4;
                else if (GameInfo.maxLevelFree <= 36 && GameInfo.maxLevelFree > 27)
                    currentValue = 3;
                else if (GameInfo.maxLevelFree <= 27 && GameInfo.maxLevelFree > 18)
                    currentValue = 2;
                else if (GameInfo.maxLevelFree <= 18 && GameInfo.maxLevelFree > 9)
                    currentValue = 1;
                else
                    currentValue = 0;
            }
        }

        _width = Screen.width;
        _height = Screen.height;

        GameObject go = GameObject.Find("_GameEngine");
        mc = go.GetComponent<MenuController>();
        _game = go.GetComponent<GameEngine>();
        _audio = go.GetComponent<AudioControl>();
		
        yield return new WaitForSeconds(0.2F);
        
        if(!skipAutoSetup)
		Setup();
        
		
	}

    /// <summary>
    /// Swiping depends on the partFactor derived here, so with skipAutoSetup set the caller must
    /// invoke this.
    /// </summary>
    public void Setup () {
        partFactor = 1.0f / partWidth;
        // smoothValue starts at the index chosen in Start, then currentValue becomes startValue,
        // so while untouched Update eases smoothValue toward startValue.
        smoothValue = currentValue;
		currentValue = startValue;
        if (mouseRect != new Rect(0,0,0,0)) SetMouseRect(mouseRect);
        // Edge rects are split from mouseRect only while the left one is still all zero.
        if (leftEdgeRectForClickSwitch == new Rect(0, 0, 0, 0)) CalculateEdgeRectsFromMouseRect();
        // An all-zero matrix cannot be inverted, so identity replaces it before Update uses
        // matrix.inverse.
        if (matrix == Matrix4x4.zero) matrix = Matrix4x4.identity.inverse;
    }
    //Set the mouse rect manually...
    public void SetMouseRect(Rect myRect) {
        mouseRect = myRect;
    }
    //... or calculate it from the mouse rect
    public void CalculateEdgeRectsFromMouseRect() {
        CalculateEdgeRectsFromMouseRect(mouseRect);
    }
    /// <summary>
    /// Splits myRect into equal left and right halves of full height; for x 100 and width 400, left
    /// spans 100..300 and right 300..500.
    /// </summary>
    public void CalculateEdgeRectsFromMouseRect(Rect myRect) {
        //leftEdgeRectForClickSwitch
        leftEdgeRectForClickSwitch.x = myRect.x;
        leftEdgeRectForClickSwitch.y = myRect.y;
        leftEdgeRectForClickSwitch.width = myRect.width * 0.5f;
        leftEdgeRectForClickSwitch.height = myRect.height;
        //rightEdgeRectForClickSwitch
        rightEdgeRectForClickSwitch.x = myRect.x + myRect.width * 0.5f;
        rightEdgeRectForClickSwitch.y = myRect.y;
        rightEdgeRectForClickSwitch.width = myRect.width * 0.5f;
        rightEdgeRectForClickSwitch.height = myRect.height;
    }
    //Or set your edge rects manually
    public void SetEdgeRects(Rect leftRect, Rect rightRect) {
        leftEdgeRectForClickSwitch = leftRect;
        rightEdgeRectForClickSwitch = rightRect;
    }
    /// <summary>
    /// Arithmetic mean; an empty array gives NaN from 0/0, but only the five-slot history is
    /// passed.
    /// </summary>
    float GetAvgValue(float[] arr) {
        float avg = 0;
        for (int i = 0; i < arr.Length; i++) {
            avg += arr[i];
        }
        return avg / arr.Length;
    }
    void FillArrayWithValue(float[] arr, float val) {
        for (int i = 0; i < arr.Length; i++) {
            arr[i] = val;
        }
    }
	

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))
            TouchedButton();

        if (Input.GetMouseButtonUp(0))
        {
            // Input.mousePosition has its origin at the bottom left, so this area is the left 18%
            // of the width, between 2% and 10% of the height from the bottom.
            float xx = Input.mousePosition.x / _width;
            float yy = Input.mousePosition.y / _height;

            if (xx > 0f && xx < 0.18f && yy > 0.02f && yy < 0.1f)
            {
                TouchedButton();
            }
        }

		if (controlEnabled && !GameInfo.waitForPay) {
			
			touched = false;
			
			if (allowInput) {
				if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
				{
					// Flips y to a top-left origin to match the Rects, then maps through the
					// inverse matrix into control space.
					pos = new Vector3(Input.mousePosition[0], Screen.height - Input.mousePosition[1], 0);
					tPos = matrix.inverse.MultiplyPoint3x4(pos);
					
					// A drag counts only if the press began inside mouseRect; leaving the rect
					// afterwards does not end it.
					if (Input.GetMouseButtonDown(0) && mouseRect.Contains(tPos)) mouseStartArea = 1;
					
					if (mouseStartArea == 1) {
						touched = true;
						if (Input.GetMouseButtonDown(0)) {
							mStartPos = tPos;
							// Makes the next line keep smoothValue unchanged at the press point,
							// and moving left raises it. Example: partWidth 200, smoothValue 1,
							// press at x 300 gives 2.5; dragging to x 100 gives 2.5 - 0.5 = 2.
							smoothStartPos = smoothValue + tPos.x * partFactor;
							FillArrayWithValue(prevSmoothValue, smoothValue);
						}
	
						smoothValue = smoothStartPos - tPos.x * partFactor;
						
						// Allows 0.12 of an item of overscroll past either end.
						if (smoothValue < -0.12f) smoothValue = -0.12f;
						else if (smoothValue > maxValue + 0.12f) smoothValue = maxValue + 0.12f;
						
						if (Input.GetMouseButtonUp(0))
						{
							// Moving under 5 units between press and release counts as a tap on
							// the pack at currentValue rather than a swipe.
							if ((tPos - mStartPos).sqrMagnitude < 25) {
								CheckCanOpen();
							} else if (currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue))) > smoothDragOffset || currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue))) < -smoothDragOffset) {
								currentValue = (int)Mathf.Round(smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)));
	                            xVelocity = smoothValue - GetAvgValue(prevSmoothValue);
								if (currentValue > maxValue) currentValue = maxValue;
								else if (currentValue < 0) currentValue = 0;
							}
							mouseStartArea = 0;
						}
							
						//Smoothvalues
						for (int i = prevSmoothValue.Length - 1; i > 0; i--) {
							prevSmoothValue[i] = prevSmoothValue[i-1];
						}
	
						prevSmoothValue[0] = smoothValue;
					}
				}
				
				// Where touches also come as mouse events, the mouse path above has handled them.
				if (!touched)
				foreach(Touch touch in Input.touches) {
	                pos = new Vector3(touch.position.x, Screen.height - touch.position.y, 0);
	                tPos = matrix.inverse.MultiplyPoint3x4(pos);
	                print(tPos + " inside " + mouseRect + "?");	
	                // Same drag rules as the mouse path, per finger, but with touchCheckValue as
	                // the tap threshold; every finger whose touch began inside mouseRect drives
	                // the same smoothValue.
	                if (touch.phase == TouchPhase.Began && mouseRect.Contains(tPos)) {
	                    fingerStartArea [touch.fingerId] = 1;
	                    print("hit!");
	                }
	                
	                if (fingerStartArea[touch.fingerId]==1) {
	                    touched = true;
	                    if (touch.phase == TouchPhase.Began) {
	                        mStartPos = tPos;
	                        smoothStartPos = smoothValue + tPos.x * partFactor;
	                        FillArrayWithValue(prevSmoothValue, smoothValue);
	                    }
	
	                    smoothValue = smoothStartPos - tPos.x * partFactor;
	                    
	                    if (smoothValue < -0.12f) smoothValue = -0.12f;
	                    else if (smoothValue > maxValue + 0.12f) smoothValue = maxValue + 0.12f;
	                    
	                    if (touch.phase == TouchPhase.Ended) {
	                        Debug.Log((tPos - mStartPos).sqrMagnitude);
	                        if ((tPos - mStartPos).sqrMagnitude < touchCheckValue) {
	                            CheckCanOpen();
	                        } else if (currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue))) > smoothDragOffset || currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue))) < -smoothDragOffset) {
	                            currentValue = (int)Mathf.Round(smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)));
	                            xVelocity = smoothValue - GetAvgValue(prevSmoothValue);
	                            if (currentValue > maxValue) currentValue = maxValue;
	                            else if (currentValue < 0) currentValue = 0;
	                        }
	                    }
	                    
	                    //Smoothvalues
	                    for (int i = prevSmoothValue.Length - 1; i > 0; i--) {
	                        prevSmoothValue[i] = prevSmoothValue[i-1];
	                    }
	
	                    prevSmoothValue[0] = smoothValue;
	                }
	                
	                // Cleared after processing, so the Ended frame still counts as part of the
	                // drag.
	                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
	                    fingerStartArea [touch.fingerId] = 0;
	                }
	            }				
			}
			
			if (!touched)
	        {
	            // Eases toward currentValue over about 0.3 s, capped at maxSpeed items per second,
	            // using real time so Time.timeScale has no effect.
	            smoothValue = Mathf.SmoothDamp(smoothValue, currentValue, ref xVelocity, 0.30f, maxSpeed, Time.realtimeSinceStartup - realtimeStamp);
	        }
	        // Updated on every enabled frame; frames with the control disabled are skipped and add
	        // to the first delta after re-enabling.
	        realtimeStamp = Time.realtimeSinceStartup;			
		}
    }

    /// <summary>
    /// Plays the click, clears clickGameCenter and sets packNum to currentValue + 1 even if the
    /// pack stays locked. In test mode any pack opens; otherwise pack n opens only if maxLevel, or
    /// maxLevelFree outside the main mode, exceeds 9 × (n - 1), and pack 1 always opens. Example:
    /// pack 3 stays closed at 18 and opens at 19. Opening instantiates selectLevel and destroys
    /// this control.
    /// </summary>
    void CheckCanOpen()
    {
        _audio.MenuClick();

        GameInfo.clickGameCenter = false;
        GameInfo.packNum = currentValue + 1;

        if (GameInfo.test)
        {
            Instantiate(selectLevel);
            Destroy(this.gameObject); 
        }
        else
        {
            if (currentValue < 5)
            {                
                if (GameInfo.packNum == 1)
                {
                    Instantiate(selectLevel);
                    Destroy(this.gameObject); 
                }
                else if (GameInfo.packNum == 2)
                {
                    if (GameInfo.gameMode == GameInfo.MODE_MAIN)
                    {
                        if (GameInfo.maxLevel > 9)
                        {
                            Instantiate(selectLevel);
                            Destroy(this.gameObject);
                        }
                    }
                    else
                    {
                        if (GameInfo.maxLevelFree > 9)
                        {
                            Instantiate(selectLevel);
                            Destroy(this.gameObject);
                        }
                    }
                }
                else if (GameInfo.packNum == 3)
                {
                    if (GameInfo.gameMode == GameInfo.MODE_MAIN)
                    {
                        if (GameInfo.maxLevel > 18)
                        {
                            Instantiate(selectLevel);
                            Destroy(this.gameObject);
                        }
                    }
                    else
                    {
                        if (GameInfo.maxLevelFree > 18)
                        {
                            Instantiate(selectLevel);
                            Destroy(this.gameObject);
                        }
                    }
                }
                else if (GameInfo.packNum == 4)
                {
                    if (GameInfo.gameMode == GameInfo.MODE_MAIN)
                    {
                        if (GameInfo.maxLevel > 27)
                        {
                            Instantiate(selectLevel);
                            Destroy(this.gameObject);
                        }
                    }
                    else
                    {
                        if (GameInfo.maxLevelFree > 27)
                        {
                            Instantiate(selectLevel);
                            Destroy(this.gameObject);
                        }
                    }
                }
                else if (GameInfo.packNum == 5)
                {
                    if (GameInfo.gameMode == GameInfo.MODE_MAIN)
                    {
                        if (GameInfo.maxLevel > 36)
                        {
                            Instantiate(selectLevel);
                            Destroy(this.gameObject);
                        }
                    }
                    else
                    {
                        if (GameInfo.maxLevelFree > 36)
                        {
                            Instantiate(selectLevel);
                            Destroy(this.gameObject);
                        }
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Returns to menu 0 and destroys this control unless a payment wait or clickGameCenter is
    /// pending.
    /// </summary>
    void TouchedButton()
    {
        if (!GameInfo.waitForPay && !GameInfo.clickGameCenter)
        {
            _audio.MenuClick();

            mc.ChangeMenu(0);
            Destroy(this.gameObject);
        }
    }
	
}
