// this class is made to handle the tutorial. (messages/drawimages/vibration/etc)
using UnityEngine;
/// <summary>
/// Walks the player through a fixed sequence of twenty tutorial screens kept in theStage, which
/// starts at 1. Update animates the bouncing arrow of the current screen, and OnGUI draws that
/// screen's arrow or picture, its text box and its Next button. Pressing Next advances theStage by
/// one, and the Done button on screen 20 tears the tutorial down. Both switches use the same
/// numbering, so adding or removing a screen means renumbering the cases in both.
/// </summary>
public class Tutorial : MonoBehaviour
{
	
	//object instance;
	public GameObject uiInstance;

	/// <summary>
	/// Arrow textures are drawn arrowButtonSize square, or a sixth smaller on screen 9. The
	/// direction texture each screen picks matches the axis its arrow bounces on: right and left
	/// arrows move in x, down and up arrows move in y.
	/// </summary>
	public Texture2D arrowDownImage;
	public Texture2D arrowUpImage;
	public Texture2D arrowRightImage;
	public Texture2D arrowLeftImage;

	/// <summary>
	/// Gesture pictures for screens 13 to 15, which have no arrow and so no per-frame update. The
	/// first two are drawn at one and a half times arrowButtonSize, and threeFingerRotate at three
	/// times it.
	/// </summary>
	public Texture2D slideFingerPanning;
	public Texture2D pinchToZoom;
	public Texture2D threeFingerRotate;

	/// <summary>
	/// Assigned to GUI.skin on every OnGUI pass. Setting GUI.skin.font afterwards writes into this
	/// same skin object, so the font choice is stored on it.
	/// </summary>
	public GUISkin theGUISKin;


	/// <summary>
	/// The choice between these two is made once in Start from the screen size and applied to the
	/// skin in OnGUI.
	/// </summary>
	public Font bigfont;
	public Font smallFont;
	private bool useSmallFont;

	/// <summary>
	/// Shared by every instance and copied into guiIsOn by Update each frame, so toggleGUI can hide
	/// or show the tutorial without a reference to it. destroyTheTutorial sets it to false. Because
	/// it is static, it keeps that value after the object is gone, so a later Tutorial instance
	/// draws nothing until toggleGUI(true) is called.
	/// </summary>
	public static bool guiIsOnSTATIC = true;
	
	
	
	//static size
	int screenWidth = Screen.width;
	/// <summary>
	/// Both sizes are read once, when the component is created, not per frame. Every rectangle and
	/// arrow bound therefore keeps the resolution of that moment even if the screen is later
	/// resized or rotated. All layout math on them is integer division, rounded down before it
	/// becomes a float.
	/// </summary>
	int screenHeight = Screen.height;
	/// <summary>
	/// Set in Start to a seventh of the width, e.g. 182 on a 1280 wide screen. It sizes the arrows
	/// and the gesture pictures.
	/// </summary>
	private int arrowButtonSize;	
	/// <summary>
	/// A tenth of the width and a tenth of the height, e.g. 128 by 72 at 1280x720, used for every
	/// Next and Done button.
	/// </summary>
	private int nextButtonWidth;
	private int nextButtonHeight;
	
	//dynamic variables
	private int theStage = 1;
	
	/// <summary>
	/// Direction of the bouncing arrow. It is shared by all screens and never reset when theStage
	/// changes, so a new screen's arrow starts in whatever direction the last one was heading. Up
	/// or left means decreasing the coordinate, since GUI y grows downward. Exactly one of the two
	/// flags is true at a time, because every flip sets one and clears the other.
	/// </summary>
	private bool movingArrowDownOrRight = false;
	private bool movingArrowUpOrLeft = true;

	/// <summary>
	/// Per-frame copy of guiIsOnSTATIC taken in Update. OnGUI draws nothing while it is false,
	/// though Update keeps moving the arrows.
	/// </summary>
	private bool guiIsOn = true;
	
	/// <summary>
	/// One animated coordinate per screen that has an arrow, named after its update method rather
	/// than its theStage value: stageOne is theStage 1, stageOneAndHalf is 2, and stageTwo is 3.
	/// Only the axis the arrow bounces on is stored; the other coordinate is fixed in the show
	/// method.
	/// </summary>
	private float stageOneArrowXPosition;
	private float stageOneAndHalfArrowXPosition;
	private float stageTwoArrowYPosition;
	private float stageThreeArrowYPosition;
	private float stageFourArrowYPosition;
	private float stageFiveArrowXPosition;
	private float stageSixArrowYPosition;
	private float stageSevenArrowXPosition;
	private float stageEightArrowYPosition;
	private float stageNineArrowYPosition;
	private float stageTenArrowYPosition;
	private float stageElevenArrowYPosition;
	private float stageFifteenArrowXPosition;
	private float stageSixteenArrowXPosition;
	private float stageSeventeenArrowXPosition;
	private float stageEighteenArrowYPosition;
	private float stageNineteenArrowYPosition;
	/// <summary>
	/// Arrow speed in GUI pixels per second, since each update adds Time.deltaTime times this
	/// value. At 1.5, a 48 pixel swing takes 32 seconds. The field is public, so a value set in the
	/// Inspector replaces 1.5.
	/// </summary>
	public float arrowSpeed = 1.5f;
	
	// Use this for initialization
	void Start ()
	{	
		//set local variables
		arrowButtonSize = screenWidth / 7;
		nextButtonWidth = screenWidth / 10;
		nextButtonHeight = screenHeight / 10;
		
		// Must run before the first Update so each screen's arrow starts at its intended spot
		// rather than at 0. Start runs before the first Update, which is why it is called here.
		updateStageVariables();

		// Either condition alone picks the small font. For example, 1280x720 keeps the big font,
		// while 1024x768 switches to the small one.
		if(screenWidth < 1100 || screenHeight < 600)
		{
			useSmallFont = true;
		}

	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		// Picks up any toggleGUI call made since the last frame. OnGUI reads only this copy, so a
		// change shows on the OnGUI passes after this Update.
		guiIsOn = guiIsOnSTATIC;

		// Moves only the current screen's arrow. theStage 1 and 2 call the stageOne and
		// stageOneAndHalf methods. From 3 on, the method is named one below the stage number, so 3
		// calls stageTwoUpdate and 20 calls stageNineteenUpdate. Values outside 1 to 20 match no
		// case and do nothing.
		switch(theStage)
		{
			case(1):
				stageOneUpdate();
				break;
			case(2):
				stageOneAndHalfUpdate();
				break;
			case(3):
				stageTwoUpdate();
				break;
			case(4):
				stageThreeUpdate();
				break;
			case(5):
				stageFourUpdate();
				break;
			case(6):
				stageFiveUpdate();
				break;
			case(7):
				stageSixUpdate();
				break;
			case(8):
				stageSevenUpdate();
				break;
			case(9):
				stageEightUpdate();
				break;
			case(10):
				stageNineUpdate();
				break;
			case(11):
				stageTenUpdate();
				break;
			case(12):
				stageElevenUpdate();
				break;
			// Screens 13 to 15 show a still gesture picture, so there is no position to animate.
			case(13):// show screen drag touch control info
				break;
			case(14):// show screen pinch zoom
				break;
			case(15):// show finger 3 spin rotate
				break;
			case(16):// show rotate button 
				stageFifteenUpdate();
				break;
			case(17):
				stageSixteenUpdate();
				break;
			case(18):
				stageSeventeenUpdate();
				break;
			case(19):
				stageEighteenUpdate();
				break;
			case(20):
				stageNineteenUpdate();
				break;
		}
	}
	
	
		void OnGUI ()
	{
		// Nothing is drawn or clickable while the tutorial is hidden, including the Next button,
		// so the player cannot advance it then.
		if(guiIsOn)
		{
			GUI.skin = theGUISKin;

			if(useSmallFont)
			{
				GUI.skin.font = smallFont;
			}
			else
			{
				GUI.skin.font = bigfont;
			}

			// Uses the same numbering as Update. Each show method draws its arrow or picture, then
			// its text box, then the Next button. A press raises theStage, so later passes draw
			// the following screen.
			switch(theStage)
			{
				case(1):
					showStageOne();
					break;
				case(2):
					showStageOneAndHalf();
					break;
				case(3):
					showStageTwo();
					break;
				case(4):
					showStageThree();
					break;
				case(5):
					showStageFour();
					break;
				case(6):
					showStageFive();
					break;
				case(7):
					showStageSix();
					break;
				case(8):
					showStageSeven();
					break;
				case(9):
					showStageEight();
					break;
				case(10):
					showStageNine();
					break;
				case(11):
					showStageTen();
					break;
				case(12):
					showStageEleven();
					break;
				// From here on, the show methods are again named one below the stage number.
				case(13):// show screen drag touch control info
					showStageTwelve();
					break;
				case(14):// show screen pinch zoom
					showStageThirteen();
					break;
				case(15):// show finger 3 spin rotate
					showStageFourteen();
					break;
				case(16):// show rotate button
					showStageFifteen();
					break;
				case(17):
					showStageSixteen();
					break;
				case(18):
					showStageSeventeen();
					break;
				case(19):
					showStageEighteen();
					break;
				case(20):
					showStageNineteen();
					break;

			}
		}
	}
		
	/// <summary>
	/// Sets every arrow's start position from the captured screen size, using integer division. For
	/// example, at 1280x720 stageOne starts at x 426 and stageTwo at y 360 - 36 = 324. Screens that
	/// copy another's start (stageOneAndHalf from stageOne, stageTen and stageEleven from
	/// stageNine, and so on) copy the initial value, since this runs before any arrow moves.
	/// </summary>
	void updateStageVariables()
	{
		stageOneArrowXPosition = screenWidth / 3;// middle left
		stageOneAndHalfArrowXPosition = stageOneArrowXPosition;
		stageTwoArrowYPosition = screenHeight / 2 - screenHeight / 20;
		stageThreeArrowYPosition = screenHeight / 4 + screenHeight / 30;
		stageFourArrowYPosition = stageThreeArrowYPosition;
		stageFiveArrowXPosition = stageOneArrowXPosition;
		stageSixArrowYPosition = screenHeight / 2 + screenHeight / 40;
		stageSevenArrowXPosition = screenWidth / 11;
		// At 720 high this is 360 + 144 - 20 = 484, the same value as the lower bound in
		// stageEightUpdate.
		stageEightArrowYPosition = screenHeight / 2 + screenHeight / 5 - screenHeight / 35;
		stageNineArrowYPosition = screenHeight / 2 + screenHeight / 6;
		stageTenArrowYPosition = stageNineArrowYPosition;
		stageElevenArrowYPosition = stageTenArrowYPosition;
		stageFifteenArrowXPosition = screenWidth / 7;
		stageSixteenArrowXPosition = stageFifteenArrowXPosition;
		stageSeventeenArrowXPosition = screenWidth / 2 + screenWidth / 4 + screenWidth / 25;
		stageEighteenArrowYPosition = screenHeight / 6;
		stageNineteenArrowYPosition = stageEighteenArrowYPosition;
	}

	/// <summary>
	/// Bounces the arrow left and right. While moving left it drops by Time.deltaTime * arrowSpeed
	/// each frame until it is below width/3 - width/100, then it turns right until it is above
	/// width/3 + width/35. At 1280 wide the band is 414 to 462 around a start of 426, so the arrow
	/// first drifts 12 pixels left, then swings 48 to the right. Every other update method follows
	/// this pattern with its own coordinate and bounds.
	/// </summary>
	void stageOneUpdate()
	{
		// The bound check runs after the move, so the arrow overshoots a bound by up to one
		// frame's step before it turns.
		if(movingArrowUpOrLeft)
		{
			stageOneArrowXPosition -= Time.deltaTime * arrowSpeed;

			if(stageOneArrowXPosition < screenWidth / 3 - screenWidth / 100)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageOneArrowXPosition += Time.deltaTime * arrowSpeed;
		
			if(stageOneArrowXPosition > screenWidth / 3 + screenWidth / 35)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageOne()
	{
			// Only x moves; y stays at a quarter of the height. GUI rectangles are in screen
			// pixels measured from the top left.
			GUI.DrawTexture(new Rect(stageOneArrowXPosition, screenHeight / 4, arrowButtonSize, arrowButtonSize), arrowRightImage);
			// At 1280x720 the box spans x 64 to 384 and y 280 to 511, so the arrow, starting at x
			// 426, sits to its right and points away from it.
			GUI.Box(new Rect(screenWidth / 20, screenHeight / 3 + screenHeight / 18, screenWidth / 4, screenHeight / 4 + screenHeight / 14 ), "\nAll visible \"squares\" represent buildable locations for a tower.");
			// GUI.Button returns true once, for the click that releases on it. theStage then
			// points to the next screen, which Update animates and OnGUI draws from the following
			// pass on, and the haptic pulse plays for the press.
			if(GUI.Button(new Rect(screenWidth / 8, screenHeight / 2 + screenHeight / 10, nextButtonWidth, nextButtonHeight), "Next"))
			{
				theStage++;
				playHapticFeedBack ();
			}
	}

	/// <summary>
	/// Same bounds as stageOneUpdate, applied to its own coordinate. That coordinate starts where
	/// stageOne's arrow started, not where it had moved to.
	/// </summary>
	void stageOneAndHalfUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageOneAndHalfArrowXPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageOneAndHalfArrowXPosition < screenWidth / 3 - screenWidth / 100)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageOneAndHalfArrowXPosition += Time.deltaTime * arrowSpeed;
			
			if(stageOneAndHalfArrowXPosition > screenWidth / 3 + screenWidth / 35)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageOneAndHalf()
	{
		// Draws the same right arrow and box as screen 1 with a different line of text, so only
		// the message changes on this step.
		GUI.DrawTexture(new Rect(stageOneAndHalfArrowXPosition, screenHeight / 4, arrowButtonSize, arrowButtonSize), arrowRightImage);
		GUI.Box(new Rect(screenWidth / 20, screenHeight / 3 + screenHeight / 18, screenWidth / 4, screenHeight / 4 + screenHeight / 14 ), "\nTap on a square to build a tower.");
		if(GUI.Button(new Rect(screenWidth / 8, screenHeight / 2 + screenHeight / 10, nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Vertical bounce between height/2 - height/39 and height/2 + height/40, which is 342 to 378
	/// at 720 high. The start, 324, is above that band. If the arrow enters moving up, the very
	/// first frame passes the lower bound and it turns down; if it enters moving down, it simply
	/// heads for 378.
	/// </summary>
	void stageTwoUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageTwoArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageTwoArrowYPosition < screenHeight / 2 - screenHeight / 39)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageTwoArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageTwoArrowYPosition > screenHeight / 2 + screenHeight / 40)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageTwo()
	{		
		// x is fixed at a seventh of the width while y bounces.
		GUI.DrawTexture(new Rect(screenWidth / 7, stageTwoArrowYPosition, arrowButtonSize, arrowButtonSize), arrowDownImage);
		GUI.Box(new Rect(screenWidth / 8, screenHeight / 7 + screenHeight / 40, screenWidth / 4, screenHeight / 4 - screenHeight / 25 + screenHeight / 8 ), "\nAfter taping on a square, tap on a tower to see information about it.");
		if(GUI.Button(new Rect((screenWidth / 5) - screenWidth / 125, screenHeight / 3 + screenHeight / 16, nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Bounces between height/4 + height/30 and height/4 + height/12, which is 204 to 240 at 720
	/// high. It starts exactly on the smaller bound, 204, so an upward step turns it at once.
	/// </summary>
	void stageThreeUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageThreeArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageThreeArrowYPosition < screenHeight / 4 + screenHeight / 30)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageThreeArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageThreeArrowYPosition > screenHeight / 4 + screenHeight / 12)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageThree()
	{		
		GUI.DrawTexture(new Rect(screenWidth / 25, stageThreeArrowYPosition, arrowButtonSize, arrowButtonSize), arrowDownImage);
		GUI.Box(new Rect((screenWidth / 4) + (screenWidth / 20), screenHeight / 7 + screenHeight / 34, screenWidth / 4, screenHeight / 4 ), "\nTo build the tower; tap build.");
		if(GUI.Button(new Rect((screenWidth / 3) + (screenWidth / 25), screenHeight / 3 - screenHeight / 38, nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Same bounds and start as stageThreeUpdate, applied to its own coordinate.
	/// </summary>
	void stageFourUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageFourArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageFourArrowYPosition < screenHeight / 4 + screenHeight / 30)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageFourArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageFourArrowYPosition > screenHeight / 4 + screenHeight / 12)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageFour()
	{		
		// Same text box spot as screen 4, with the arrow moved from x width/25 to width/5.
		GUI.DrawTexture(new Rect(screenWidth / 5, stageFourArrowYPosition, arrowButtonSize, arrowButtonSize), arrowDownImage);
		GUI.Box(new Rect((screenWidth / 4) + (screenWidth / 20), (screenHeight / 7) + (screenHeight / 34), screenWidth / 4, screenHeight / 4 ), "\nTo cancel the build, tap cancel or the X.");
		if(GUI.Button(new Rect((screenWidth / 3) + (screenWidth / 25), (screenHeight / 3) - (screenHeight / 38), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Same left-right bounce as stageOneUpdate: 414 to 462 at 1280 wide.
	/// </summary>
	void stageFiveUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageFiveArrowXPosition -= Time.deltaTime * arrowSpeed;

			if(stageFiveArrowXPosition < screenWidth / 3 - screenWidth / 100)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageFiveArrowXPosition += Time.deltaTime * arrowSpeed;
			
			if(stageFiveArrowXPosition > screenWidth / 3 + screenWidth / 35)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageFive()
	{
		GUI.DrawTexture(new Rect(stageFiveArrowXPosition, screenHeight / 4, arrowButtonSize, arrowButtonSize), arrowRightImage);
		GUI.Box(new Rect(screenWidth / 20, screenHeight / 3 + screenHeight / 18, screenWidth / 4, screenHeight / 4 + screenHeight / 25 ), "\nTo view your tower's stats, tap on a placed tower.");
		if(GUI.Button(new Rect(screenWidth / 8, screenHeight / 2 + screenHeight / 16, nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Bounces between height/2 + height/60 and height/2 + height/20, which is 372 to 396 at 720
	/// high, starting at 378 inside the band.
	/// </summary>
	void stageSixUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageSixArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageSixArrowYPosition < screenHeight / 2 + screenHeight / 60)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageSixArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageSixArrowYPosition > screenHeight / 2 + screenHeight / 20)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageSix()
	{		
		// The arrow sits at the far right, x = width/2 + width/3 + width/40, which is 640 + 426 +
		// 32 = 1098 at 1280 wide.
		GUI.DrawTexture(new Rect((screenWidth / 2) + (screenWidth / 3) + (screenWidth / 40), stageSixArrowYPosition, arrowButtonSize, arrowButtonSize), arrowDownImage);
		GUI.Box(new Rect(screenWidth / 7, screenHeight / 4, screenWidth / 4, screenHeight / 4  + screenHeight / 8 ), "\nTo sell a placed tower, tap on the tower to show the tower info, then tap the sell button.");
		if(GUI.Button(new Rect((screenWidth / 5) + (screenWidth / 65), (screenHeight / 2) + (screenHeight / 65), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Bounces between width/11 and width/9, which is 116 to 142 at 1280 wide. It starts on the
	/// smaller bound, so a leftward step turns it right at once.
	/// </summary>
	void stageSevenUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageSevenArrowXPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageSevenArrowXPosition < screenWidth / 11)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageSevenArrowXPosition += Time.deltaTime * arrowSpeed;
			
			if(stageSevenArrowXPosition > screenWidth / 9)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageSeven()
	{		
		GUI.DrawTexture(new Rect(stageSevenArrowXPosition, screenHeight / 2 - screenHeight / 10, arrowButtonSize, arrowButtonSize), arrowLeftImage);
		GUI.Box(new Rect((screenWidth / 4) + (screenWidth / 50), screenHeight / 5, screenWidth / 4, screenHeight / 3), "\nTo stop showing the tower info page tap anywhere on screen, like the ground.");
		if(GUI.Button(new Rect((screenWidth / 4) + (screenWidth / 11), (screenHeight / 2) - (screenHeight / 13), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// The lower bound equals the start, height/2 + height/5 - height/35, which is 484 at 720 high.
	/// The upper bound adds screenWidth / 80, so the swing depends on both sizes: at 1280x720 it
	/// runs from 484 to 520.
	/// </summary>
	void stageEightUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageEightArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageEightArrowYPosition < screenHeight / 2 + screenHeight / 5 - screenHeight / 35)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageEightArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageEightArrowYPosition > screenHeight / 2 + screenHeight / 5 + screenWidth / 80)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageEight()
	{		
		// Drawn a sixth smaller than the other arrows, 182 - 30 = 152 pixels at 1280 wide, and
		// pinned almost at the left edge, x = width/350, which is 3 at 1280.
		GUI.DrawTexture(new Rect(screenWidth / 350, stageEightArrowYPosition, arrowButtonSize - arrowButtonSize / 6, arrowButtonSize - arrowButtonSize / 6), arrowDownImage);
		GUI.Box(new Rect(screenWidth / 7, screenHeight / 4, screenWidth / 4, (screenHeight / 3) + screenHeight / 42 ), "\nThis is your money. You get more money every round and every time an enemy dies.");
		if(GUI.Button(new Rect((screenWidth / 5) + (screenWidth / 80), (screenHeight / 2) - (screenHeight / 80), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Bounces between height/2 + height/6 - height/50 and height/2 + height/6 + height/70, which
	/// is 466 to 490 at 720 high, around a start of 480. stageTenUpdate and stageElevenUpdate use
	/// the same band on their own coordinates.
	/// </summary>
	void stageNineUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageNineArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageNineArrowYPosition < screenHeight / 2 + screenHeight / 6 - screenHeight / 50)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageNineArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageNineArrowYPosition > screenHeight / 2 + screenHeight / 6 + screenHeight / 70)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageNine()
	{		
		// x = width/5 + width/40, which is 256 + 32 = 288 at 1280 wide.
		GUI.DrawTexture(new Rect((screenWidth / 5) + (screenWidth / 40), stageNineArrowYPosition, arrowButtonSize, arrowButtonSize), arrowDownImage);
		GUI.Box(new Rect(screenWidth / 6, screenHeight / 5, screenWidth / 4, (screenHeight / 3) + (screenHeight / 11) ), "\nThis is your life. If an enemy gets to the end of the road you will lose some life. If your life gets to 0 you lose.");
		if(GUI.Button(new Rect((screenWidth / 4) - (screenWidth / 80), (screenHeight / 2) + (screenHeight / 100), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	void stageTenUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageTenArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageTenArrowYPosition < screenHeight / 2 + screenHeight / 6 - screenHeight / 50)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageTenArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageTenArrowYPosition > screenHeight / 2 + screenHeight / 6 + screenHeight / 70)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageTen()
	{		
		// Same vertical band as screen 10, but the arrow moves right to x = width/2 + width/25,
		// which is 691 at 1280 wide.
		GUI.DrawTexture(new Rect((screenWidth / 2) + (screenWidth / 25), stageTenArrowYPosition, arrowButtonSize, arrowButtonSize), arrowDownImage);
		GUI.Box(new Rect(screenWidth / 6, screenHeight / 5, screenWidth / 4, (screenHeight / 4) + (screenHeight / 33) ), "\nThis is what wave you are on out of the total.");
		if(GUI.Button(new Rect((screenWidth / 4) - (screenWidth / 80), (screenHeight / 3) + (screenHeight / 32), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	void stageElevenUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageElevenArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageElevenArrowYPosition < screenHeight / 2 + screenHeight / 6 - screenHeight / 50)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageElevenArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageElevenArrowYPosition > screenHeight / 2 + screenHeight / 6 + screenHeight / 70)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageEleven()
	{		
		// The arrow sits at x = width/2 + width/4, which is 960 at 1280 wide, with the same band
		// as screens 10 and 11.
		GUI.DrawTexture(new Rect((screenWidth / 2) + (screenWidth / 4), stageElevenArrowYPosition, arrowButtonSize, arrowButtonSize), arrowDownImage);
		GUI.Box(new Rect(screenWidth / 6, screenHeight / 5, screenWidth / 4, screenHeight / 4), "\nThis is where game messages appear.");
		if(GUI.Button(new Rect((screenWidth / 4) - (screenWidth / 80), screenHeight / 3, nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}

	/// <summary>
	/// Called for theStage 13. No update method runs for that stage, so the picture stays still. It
	/// is drawn at 1.5 times arrowButtonSize, 182 + 91 = 273 pixels at 1280 wide.
	/// </summary>
	void showStageTwelve()
	{
		GUI.DrawTexture(new Rect(screenWidth / 2, screenHeight / 4, arrowButtonSize + arrowButtonSize / 2, arrowButtonSize + arrowButtonSize / 2), slideFingerPanning);
		GUI.Box(new Rect(screenWidth / 6, screenHeight / 5, screenWidth / 4, (screenHeight / 4) + (screenHeight / 38) ), "\nSlide your finger around to pan the camera.");
		if(GUI.Button(new Rect((screenWidth / 4) - (screenWidth / 80), (screenHeight / 3) + (screenHeight / 30), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}

	/// <summary>
	/// Same size and spot as screen 13, showing the pinch picture.
	/// </summary>
	void showStageThirteen()
	{
		GUI.DrawTexture(new Rect(screenWidth / 2, screenHeight / 4, arrowButtonSize + arrowButtonSize / 2, arrowButtonSize + arrowButtonSize / 2), pinchToZoom);
		GUI.Box(new Rect(screenWidth / 6, screenHeight / 5, screenWidth / 4, (screenHeight / 3) ), "\nIf your device supports multi-touch you can pinch to zoom in or out.");
		if(GUI.Button(new Rect((screenWidth / 4) - (screenWidth / 80), (screenHeight / 3) + (screenHeight / 11), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	void showStageFourteen()
	{
		// Three times arrowButtonSize, 546 pixels square at 1280 wide. It starts at x = width/3 +
		// width/12 = 426 + 106 = 532 and y = height/23 = 31 at 720 high, so it reaches x 1078.
		GUI.DrawTexture(new Rect(screenWidth / 3 + screenWidth / 12, screenHeight / 23, arrowButtonSize * 3, arrowButtonSize * 3), threeFingerRotate);
		GUI.Box(new Rect(screenWidth / 6, screenHeight / 5, screenWidth / 4, (screenHeight / 3) + (screenHeight / 14) ), "\nIf your device supports multi-touch you can change the camera angle by doing a 3 finger swipe.");
		if(GUI.Button(new Rect((screenWidth / 4) - (screenWidth / 80), (screenHeight / 2) - (screenHeight / 75), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Bounces between width/7 - width/27 and width/7 + width/180, which is 135 to 189 at 1280
	/// wide, starting inside the band at 182. stageSixteenUpdate uses the same band on its own
	/// coordinate.
	/// </summary>
	void stageFifteenUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageFifteenArrowXPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageFifteenArrowXPosition < screenWidth / 7 - screenWidth / 27)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageFifteenArrowXPosition += Time.deltaTime * arrowSpeed;
			
			if(stageFifteenArrowXPosition > screenWidth / 7 + screenWidth / 180)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageFifteen()
	{
		// y is fixed at a sixth of the height; only x bounces.
		GUI.DrawTexture(new Rect(stageFifteenArrowXPosition, (screenHeight / 6), arrowButtonSize, arrowButtonSize), arrowLeftImage);

		GUI.Box(new Rect(screenWidth / 5, (screenHeight / 3) + (screenHeight / 8), screenWidth / 4, (screenHeight / 4) + (screenHeight / 22) ), "\nYou can also rotate the camera by pressing the camera button.");
		if(GUI.Button(new Rect((screenWidth / 4) + (screenWidth / 34), (screenHeight / 2) + (screenHeight / 7) + (screenHeight / 100), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}

	void stageSixteenUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageSixteenArrowXPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageSixteenArrowXPosition < screenWidth / 7 - screenWidth / 27)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageSixteenArrowXPosition += Time.deltaTime * arrowSpeed;
			
			if(stageSixteenArrowXPosition > screenWidth / 7 + screenWidth / 180)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}

	void showStageSixteen()
	{
		GUI.DrawTexture(new Rect(stageSixteenArrowXPosition, (screenHeight / 6), arrowButtonSize, arrowButtonSize), arrowLeftImage);
		// This box is a third of the width wide, where every other screen's box is a quarter.
		GUI.Box(new Rect(screenWidth / 3, screenHeight / 4, screenWidth / 3, (screenHeight / 4) + (screenHeight / 8) ), "\nIf you're ever in a weird or bizzar camera angle, you can always press the camera rotate button to reset the camera's angle.");
		if(GUI.Button(new Rect((screenWidth / 4) + (screenWidth / 5), (screenHeight / 2) + (screenHeight / 100), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}

	/// <summary>
	/// Bounces between width/2 + width/4 + width/34 and width/2 + width/4 + width/19, which is 997
	/// to 1027 at 1280 wide, around a start of 1011.
	/// </summary>
	void stageSeventeenUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageSeventeenArrowXPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageSeventeenArrowXPosition < screenWidth / 2 + screenWidth / 4 + screenWidth / 34)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageSeventeenArrowXPosition += Time.deltaTime * arrowSpeed;
			
			if(stageSeventeenArrowXPosition > screenWidth / 2 + screenWidth / 4 +  screenWidth / 19)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	void showStageSeventeen()
	{
		// y is 0 - height/13, which is -55 at 720 high. The top of the arrow is therefore drawn
		// above the screen edge, and only its lower part shows.
		GUI.DrawTexture(new Rect(stageSeventeenArrowXPosition, 0 - screenHeight / 13, arrowButtonSize, arrowButtonSize), arrowRightImage);
		GUI.Box(new Rect(screenWidth / 6, screenHeight / 4, screenWidth / 4, (screenHeight / 4)), "\nThis is the pause button.");
		if(GUI.Button(new Rect((screenWidth / 4) - (screenWidth / 70), (screenHeight / 3) + (screenHeight / 20), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Bounces between height/6 and height/6 + height/20, which is 120 to 156 at 720 high. The
	/// start equals the smaller bound, so an upward step turns it down at once. stageNineteenUpdate
	/// uses the same band.
	/// </summary>
	void stageEighteenUpdate()
	{
		if(movingArrowUpOrLeft)
		{
			stageEighteenArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageEighteenArrowYPosition < screenHeight / 6)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageEighteenArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageEighteenArrowYPosition > screenHeight / 6 + screenHeight / 20)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}
	
	
	void showStageEighteen()
	{
		// The up arrow sits at x = width/10, which is 128 at 1280 wide.
		GUI.DrawTexture(new Rect(screenWidth / 10, stageEighteenArrowYPosition, arrowButtonSize, arrowButtonSize), arrowUpImage);
		GUI.Box(new Rect(screenWidth / 4 + screenWidth / 45, screenHeight / 3, screenWidth / 4, (screenHeight / 4)  + screenHeight / 9 + screenHeight / 100 ), "\nThis is the fast forward button. This button will make everything go twice as fast.");
		if(GUI.Button(new Rect((screenWidth / 3) + (screenWidth / 90), (screenHeight / 2) + (screenHeight / 11), nextButtonWidth, nextButtonHeight), "Next"))
		{
			theStage++;
			playHapticFeedBack ();
		}
	}
	
	void stageNineteenUpdate()
	{

		if(movingArrowUpOrLeft)
		{
			stageNineteenArrowYPosition -= Time.deltaTime * arrowSpeed;
			
			if(stageNineteenArrowYPosition < screenHeight / 6)
			{
				movingArrowUpOrLeft = false;
				movingArrowDownOrRight = true;
			}
		}
		else if(movingArrowDownOrRight)
		{
			stageNineteenArrowYPosition += Time.deltaTime * arrowSpeed;
			
			if(stageNineteenArrowYPosition > screenHeight / 6 + screenHeight / 20)
			{
				movingArrowDownOrRight = false;
				movingArrowUpOrLeft = true;
			}
		}
	}

	void showStageNineteen()
	{
		// x is 0 - width/55, which is -23 at 1280 wide, so the arrow is partly off the left edge.
		GUI.DrawTexture(new Rect(0 - screenWidth / 55, stageNineteenArrowYPosition, arrowButtonSize, arrowButtonSize), arrowUpImage);
		GUI.Box(new Rect(screenWidth / 6, screenHeight / 5, screenWidth / 4, (screenHeight / 4) + (screenHeight / 6) + screenHeight / 130), "\nThis is the spawn button. This will start a new wave of enimies. When you're ready click this button.");
		// The last screen's button reads Done and ends the tutorial instead of raising theStage,
		// so theStage never goes past 20.
		if(GUI.Button(new Rect((screenWidth / 4) - (screenWidth / 65), (screenHeight / 2) + (screenHeight / 80), nextButtonWidth, nextButtonHeight), "Done"))
		{
			// Destroy removes the object at the end of the frame, so the haptic call after it
			// still runs.
			destroyTheTutorial();
			playHapticFeedBack ();
		}
	}
	
	/// <summary>
	/// Clears both visibility flags and tells the UI component on uiInstance that the tutorial is
	/// over. It then destroys the game object this script is on, which stops its Update and OnGUI
	/// calls.
	/// </summary>
	void destroyTheTutorial()
	{
		guiIsOnSTATIC = false;
		guiIsOn = false;
		uiInstance.GetComponent<UI>().playingTutorial = false;
		Destroy(gameObject);
	}


	/// <summary>
	/// Sets the shared flag only. A live instance follows it on its next Update; after
	/// destroyTheTutorial, calling this with true only changes the flag, since the object is gone.
	/// </summary>
	public static void toggleGUI(bool turnOn)
	{
		 guiIsOnSTATIC = turnOn;
	}

	/// <summary>
	/// Called after every Next press and the Done press. It hands VibrationType.HapticFeedback to
	/// VibrationManager.playVibration.
	/// </summary>
	void playHapticFeedBack()
	{
		VibrationManager.playVibration (VibrationType.HapticFeedback);
	}
}
