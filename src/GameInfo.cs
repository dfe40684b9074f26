/*
 * Runs the end-of-game flow and draws the in-game text labels. Start copies the inverse of the
 * settings menu's child-friendly toggle into isRated_M and finds the PlayerController on the
 * object tagged Rusty. OnGUI draws oxygen, energy and coin labels unless relax mode or
 * instructions are on, and shows the game-over picture for the current language once
 * canShowGameOver is set. Update waits for PlayerController.rustyLives to reach zero, starts a
 * one-shot alpha tween, and after settingsRate seconds loads the Scores scene unless relax mode is
 * on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameInfo : MonoBehaviour
{
	public int greenNutrition;
	public int yellowNutrition;
	public int redNutrition;
	public int pufferNutrition;
	public int totalNutrition;
	public float gameOverAlpha;
	
	private float settingsTime;
	/// <summary>
	/// Seconds between losing the last life and loading the Scores scene.
	/// </summary>
	public float settingsRate = 10;
	public bool tempRate;
	public bool gameOverFlag;
	public static bool canShowGameOver;
	private bool settingsFlag;
	
	public Texture rustyLifeTexture;
	public Texture fishesEaten;
	public Texture distanceTexture;
	public GUIStyle guiFont;
	public Texture2D[] gameOverImgs;
	public static GameDifficulty difficulty;
	public static bool isRated_M = true;
	public GUISkin skinempty;
	public GameObject sea;
	int maxwidth;
	int maxheight;
	bool isMobile;
	public PlayerController PC;

	public virtual void Start ()
	{
		isRated_M = !GUISettingss.xRated;
		canShowGameOver = false;
		PC = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		isMobile = true;
	}
	
	public virtual void OnGUI ()
	{
		float scale = 0.001f*Screen.height;
		#region UI
		// Labels are drawn before GUI.matrix is set, so they use raw screen pixels scaled by
		// Screen.height. At a height of 1000, scale = 1 and the font size is 25.
		if(!GUISettingss.relaxMode && Instructions.showInst==false){
		guiFont.fontSize = (int)(Screen.height*0.025f);
		
		GUI.Label(new Rect(Screen.width*0.5f-310*scale, Screen.height*0.883f, Screen.height*0.2f, Screen.height*0.1f), LanguageManager.GetText("Oxygen"),guiFont);
		GUI.Label(new Rect(Screen.width*0.5f-310*scale, Screen.height*0.924f, Screen.height*0.2f, Screen.height*0.1f), LanguageManager.GetText("Energy"),guiFont);
		
		guiFont.fontSize = (int)(Screen.height*0.035f);
		
		GUI.Label(new Rect(Screen.width*0.5f+150*scale, Screen.height*0.875f, Screen.height*0.2f, Screen.height*0.1f), PlayerController.coins +"  "+ LanguageManager.GetText("Coins"), guiFont);
		
		}
		#endregion
		
		#region resolution
		// Uses the same virtual-canvas fit as GUISettingss, so the 600x600 game-over box keeps its
		// size in canvas units.
		if(Screen.width < GUISettingss.widthLimit || isMobile)
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0f,new Vector3(0f,1f,0f)), new Vector3(1f*Screen.width/GUISettingss.widthLimit,1f*Screen.width/GUISettingss.widthLimit,1f));
			maxwidth = GUISettingss.widthLimit;
			maxheight = (GUISettingss.widthLimit*Screen.height)/Screen.width;
		}
		else
		{
			maxwidth = Screen.width;
			maxheight = Screen.height;
		}
		
		if(canShowGameOver)
		{
		GUI.skin = skinempty;
		// gameOverImgs is indexed by the chosen language, so it needs one image for each language
		// flag.
		GUI.Box(new Rect(maxwidth*0.5f-300,maxheight*0.5f-300,600,600),gameOverImgs[GUISettingss.defaultLanguage]);
		}
		
		#endregion
	}
	
	public virtual void Update ()
	{
		if(PlayerController.rustyLives == 0)
		{
			#region gameOver
			// gameOverFlag keeps the tween from restarting on every frame while lives stay at
			// zero.
			if( !gameOverFlag && canShowGameOver)
			{
				iTween.ValueTo(
					this.gameObject,
						new Hashtable{
							{"from", 0},
							{"to", 100},
							{"time", 0.5f},
							{"onupdate", "GameOverAlpha"},
							{"easetype", "easeOutBack"}
						}
				);
				
				gameOverFlag = true;
			}
			#endregion
			
			// The deadline is fixed once, on the first frame with no lives. For example, at
			// Time.time 42 with settingsRate 10 the scene loads after 52; in relax mode it never
			// loads.
			if(!settingsFlag)
			{
				settingsTime = settingsRate + Time.time;
				settingsFlag = true;
			}
			
			if(Time.time > settingsTime && !GUISettingss.relaxMode)
			Application.LoadLevel("Scores");
		}
	}
	
	
	public virtual  void NutritionFacts ()
	{
		
		totalNutrition =	PC.greenEaten*greenNutrition+
							PC.yellowEaten*yellowNutrition+
							PC.redEaten*redNutrition+
							PC.pufferEaten*pufferNutrition;
		
		// If any weights are negative the sum can fall below zero, so it is floored at 0. For
		// example, two green at 5 plus one red at -20 gives -10, which is stored as 0.
		if(totalNutrition < 0)
		totalNutrition = 0;
	}

	public virtual  void GameOverAlpha (float valueTo)
	{
		// Receives each value of the 0 to 100 tween that Update starts through the onupdate name.
		gameOverAlpha = valueTo;
	}
}
