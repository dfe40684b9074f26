/*
 * Draws the options screen with Unity's immediate-mode GUI and keeps every chosen value in static
 * fields, so other scripts (GameInfo reads xRated, relaxMode, widthLimit and defaultLanguage) can
 * use them without a reference to this component. Each OnGUI pass first fits a virtual canvas
 * widthLimit pixels wide onto narrow or mobile screens. It then draws difficulty buttons, three
 * volume sliders, four toggles, an optional download button and a row of twelve language flags.
 * Start runs before the first OnGUI so prevLang matches defaultLanguage; after that, a flag click
 * starts the LanguageManager load coroutine once per change.
 */
using UnityEngine;

[System.Serializable]
public class GUISettingss : MonoBehaviour
{
	public static System.Boolean relaxMode;
	public static System.Boolean xRated;
	public static System.Boolean lite;
	public static System.Boolean fasterRender;
	
	public static float volumeFX = 1;
	public static float volumeBG = 0.5f;
	public static float volumeVO = 0.5f;
	
    public static int selectionLevel = 1;
	
	public static bool showInstructions = true;

	/// <summary>
	/// Width of the virtual GUI canvas; screens narrower than this, and every mobile screen, are
	/// scaled down to fit it.
	/// </summary>
	public static int widthLimit = 1280;
	
	public static string username = string.Empty;
	
	string[] GameLevel;
	
	public GUISkin skintop;
	public GUISkin skinmiddle;
	public GUISkin skinbottom;
	public GUISkin skinrest;
	
	int maxwidth;
	int maxheight;

	public static int defaultLanguage;
	
	public static string langsVersions;
	
	public GUISkin[] skinFlags;
	
	int prevLang;
	
	bool isMobile;

	public static bool gamePad;
	public static int defaultAntialiasing;
	
	public GUISettingss ()
	{
		// English keys for the three difficulty buttons, translated through
		// LanguageManager.GetText before display; the array index equals the selectionLevel value
		// of that button.
		GameLevel = new string[3]{"Beginner", "Intermediate", "Advanced"};
	}
	
	public virtual void Start ()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		isMobile = true;
		
		// Starting equal means the first OnGUI does not reload the language that is already
		// active.
		prevLang = defaultLanguage;
	}

	public virtual void OnGUI ()
	{
		int a_labels;
		// Shared vertical offset that moves all the upper controls up by 80 units.
		a_labels = -80;
		
		#region resolution
		maxwidth = Screen.width;
		maxheight = Screen.height;
		
		// Example: a 1024x768 screen gives a scale of 0.8, maxwidth 1280 and maxheight
		// 1280*768/1024 = 960, so the layout arithmetic below stays in canvas units.
		if(Screen.width < widthLimit || isMobile)
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0f,new Vector3(0f,1f,0f)), new Vector3(1f*Screen.width/widthLimit,1f*Screen.width/widthLimit,1f));
			maxwidth = widthLimit;
			maxheight = (widthLimit*Screen.height)/Screen.width;
		}
		#endregion
		
		GUI.skin = skinrest;

		#region "Dificulty"
		GUI.skin = skinrest;
		GUI.Label(new Rect(maxwidth/2-440, maxheight/2-80 + a_labels, 200, 40), LanguageManager.GetText("Difficulty"));
		
		GUI.skin = skintop;
		// Each difficulty button is its own one-cell SelectionGrid shifted by its level. A grid
		// shows as selected only when selectionLevel minus its offset is 0, and it returns the
		// passed index unchanged when not clicked, so adding the offset back keeps the value.
		// Clicking a button makes its grid return 0, which yields that button's level: Beginner 0,
		// Intermediate 1, Advanced 2.
		selectionLevel = GUI.SelectionGrid (new Rect(maxwidth/2-440, maxheight/2-40 + a_labels,160,60), selectionLevel, new string[]{LanguageManager.GetText(GameLevel[0])}, 1);
		
		GUI.skin = skinmiddle;
		selectionLevel = 1 + GUI.SelectionGrid (new Rect(maxwidth/2-440, maxheight/2+20 + a_labels,160,60), selectionLevel-1, new string[]{LanguageManager.GetText(GameLevel[1])},1);
		
		GUI.skin = skinbottom;
		selectionLevel = 2 + GUI.SelectionGrid (new Rect(maxwidth/2-440, maxheight/2+80 + a_labels,160,60), selectionLevel-2, new string[]{LanguageManager.GetText(GameLevel[2])},1);
		#endregion
		
		#region "Music Effects Volume"
		GUI.skin = skinrest;
		
		GUI.Label(new Rect(maxwidth/2-100, maxheight/2-80+a_labels, 200, 40), LanguageManager.GetText("Sounds Volume"));
		// HorizontalSlider keeps each volume within 0 to 1.
		volumeFX = GUI.HorizontalSlider (new Rect(maxwidth/2-100, maxheight/2-30+a_labels, 200, 40), volumeFX, 0f, 1f);
		
		GUI.Label(new Rect(maxwidth/2-100, maxheight/2+20+a_labels, 200, 40), LanguageManager.GetText("Music Volume"));
		volumeBG = GUI.HorizontalSlider (new Rect(maxwidth/2-100, maxheight/2+70+a_labels, 200, 40), volumeBG, 0f, 1f);
		
		GUI.Label(new Rect(maxwidth/2-100, maxheight/2+120+a_labels, 200, 40), LanguageManager.GetText("Voices Volume"));
		volumeVO = GUI.HorizontalSlider (new Rect(maxwidth/2-100, maxheight/2+170+a_labels, 200, 40), volumeVO, 0f, 1f);
		#endregion
		
		// The toggle labelled Child Friendly writes xRated; GameInfo.Start stores the inverse in
		// isRated_M.
		xRated = GUI.Toggle(new Rect(maxwidth/2+240, maxheight/2-80+a_labels, 300, 60), xRated, LanguageManager.GetText("Child Friendly"));
        relaxMode = GUI.Toggle(new Rect(maxwidth/2+240, maxheight/2-0+a_labels, 300, 60), relaxMode, LanguageManager.GetText("Relax Mode"));
        fasterRender = GUI.Toggle(new Rect(maxwidth/2+240, maxheight/2+80+a_labels, 300, 60), fasterRender, LanguageManager.GetText("Faster Render"));
        showInstructions = GUI.Toggle(new Rect(maxwidth/2+240, maxheight/2+160+a_labels, 300, 60), showInstructions, LanguageManager.GetText("Show Instructions"));
		
		GUI.skin = skinrest;
		// Shown only when the two version values differ and both flags are false.
		if(PlayIntroSound.publmayorversion != PlayIntroSound.mayorversion
			&& !GUIAbout.unibill && !PlayIntroSound.mobile)
		{
			if(GUI.Button(new Rect(maxwidth/2-130, maxheight-140, 260, 60), LanguageManager.GetText("Download New Version")))
			{
				if(Application.platform == RuntimePlatform.OSXPlayer)
				Application.OpenURL("http://downloads.example/RastyPelican/downloads/MacOSX/RastyPelican.zip");
				if(Application.platform == RuntimePlatform.WindowsPlayer)
				Application.OpenURL("http://downloads.example/RastyPelican/downloads/Windows/RastyPelican.zip");
				// On Linux the link is opened by running xdg-open through the Boo shell helper
				// rather than Application.OpenURL.
				if(Application.platform == RuntimePlatform.LinuxPlayer)
				Boo.Lang.Builtins.shell("xdg-open", "http://downloads.example/RastyPelican/downloads/Linux/RastyPelican.zip");
			}
		}
		
		// The flags use the same one-cell grid scheme as the difficulty buttons, which gives
		// defaultLanguage a range of 0 to 11. skinFlags needs at least twelve skins, and each skin
		// draws its own flag because the button text is empty.
		GUI.skin = skinFlags[0];
		defaultLanguage = GUI.SelectionGrid(new Rect(maxwidth/2-360,maxheight-60,60,60), defaultLanguage, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[1];
		defaultLanguage = 1 + GUI.SelectionGrid(new Rect(maxwidth/2-300,maxheight-60,60,60), defaultLanguage-1, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[2];
		defaultLanguage = 2 + GUI.SelectionGrid(new Rect(maxwidth/2-240,maxheight-60,60,60), defaultLanguage-2, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[3];
		defaultLanguage = 3 + GUI.SelectionGrid(new Rect(maxwidth/2-180,maxheight-60,60,60), defaultLanguage-3, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[4];
		defaultLanguage = 4 + GUI.SelectionGrid(new Rect(maxwidth/2-120,maxheight-60,60,60), defaultLanguage-4, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[5];
		defaultLanguage = 5 + GUI.SelectionGrid(new Rect(maxwidth/2-60,maxheight-60,60,60), defaultLanguage-5, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[6];
		defaultLanguage = 6 + GUI.SelectionGrid(new Rect(maxwidth/2-0,maxheight-60,60,60), defaultLanguage-6, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[7];
		defaultLanguage = 7 + GUI.SelectionGrid(new Rect(maxwidth/2+60,maxheight-60,60,60), defaultLanguage-7, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[8];
		defaultLanguage = 8 + GUI.SelectionGrid(new Rect(maxwidth/2+120,maxheight-60,60,60), defaultLanguage-8, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[9];
		defaultLanguage = 9 + GUI.SelectionGrid(new Rect(maxwidth/2+180,maxheight-60,60,60), defaultLanguage-9, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[10];
		defaultLanguage = 10 + GUI.SelectionGrid(new Rect(maxwidth/2+240,maxheight-60,60,60), defaultLanguage-10, new string[1]{""}, 1);
		
		GUI.skin = skinFlags[11];
		defaultLanguage = 11 + GUI.SelectionGrid(new Rect(maxwidth/2+300,maxheight-60,60,60), defaultLanguage-11, new string[1]{""}, 1);
		
		// Comparing against the value from the previous OnGUI call starts LoadLanguage only when
		// the selection changes, not on every call.
		if (defaultLanguage != prevLang)
		StartCoroutine(LanguageManager.LoadLanguage(defaultLanguage));
		
		prevLang = defaultLanguage;
	}

	public virtual void Main ()
	{
	}
}
