/*
 * Shows the race results and handles level unlocks and the choice of next scene. Start first reads
 * the ranking that Timer_Script holds, using timePositionArray entries as keys into hashTemp, to
 * find the player's place and unlock the next level; it then makes sure the per-level display
 * flags exist. OnGUI draws six result rows from the same data, with restart and main-menu buttons,
 * scaled from a 1024x768 layout. OnDestroy clears the display flag of each unlocked level, so a
 * level's unlock label appears only on the results screen where it is first seen.
 */
using UnityEngine;

[System.Serializable]
public class GameOverController_Script : MonoBehaviour
{
	private float originalWidth = 1024;
	private float originalHeight = 768;
	private Vector3 scale;
	
	public GUISkin skin;
	
	private GameObject[] destroyObjects;
	
	public StartUpSoundController_Script startUpSoundController;
	
	public GUIStyle bgLayerStyle;
	
	public GUIStyle labelsSyle;
	public GUIStyle labelsSyle02;
	
	public GUIStyle restartButtonSyle;
	public GUIStyle mainMenuButtonSyle;
	
	public GameObject showAds;

	public virtual void Start () 
	{

		// Reached on every second game over, per the flags FinishLineController_Script sets. It
		// needs a scene object named exactly intersiional to receive ShowInterstitial, and it
		// resets both flags so the count starts over.
		if(PlayerPrefs.GetInt("gameOver2") == 1)
		{
			Debug.Log("gameOver2");
			showAds = GameObject.Find("intersiional");
        	showAds.SendMessage("ShowInterstitial");
        	PlayerPrefs.SetInt("gameOver2",0);
			PlayerPrefs.SetInt("gameOver1",0);
		}

		levelUnlockingManagment();
		
		// These keys are written only when absent, so a flag that OnDestroy has set to 0 stays 0
		// and its level's unlock label is not shown again.
		if(PlayerPrefs.HasKey("displayUnlockedLevel2"))
		{
			Debug.Log("haskey");
		}
		else
		{
			Debug.Log("Unlock 2");
			PlayerPrefs.SetInt("displayUnlockedLevel2",1);
		}

		if(PlayerPrefs.HasKey("displayUnlockedLevel3"))
		{
			Debug.Log("haskey");
		}
		else
		{
			Debug.Log("Unlock 3");
			PlayerPrefs.SetInt("displayUnlockedLevel3",1);
		}

		if(PlayerPrefs.HasKey("displayUnlockedLevel4"))
		{
			Debug.Log("haskey");
		}
		else
		{
			Debug.Log("Unlock 4");
			PlayerPrefs.SetInt("displayUnlockedLevel4",1);
		}

		startUpSoundController = (StartUpSoundController_Script)GameObject.FindObjectOfType(typeof(StartUpSoundController_Script));
	}
	
	public virtual void Update () 
	{	
	}
	
	public virtual void OnGUI()
	{
		// Everything below is laid out in 1024x768 units and stretched to the real screen; on
		// 2048x1536, for example, each unit becomes two pixels.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		
		var svMat = GUI.matrix; // save current matrix
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); // substitute matrix - only scale is altered from standard

		// Size
		GUI.skin.label.fontSize = 30;


		GUI.Box(new Rect(0,0,originalWidth,originalHeight),string.Empty,bgLayerStyle);
		
		
		if(GUI.Button(new Rect(50,627,250,100),string.Empty,restartButtonSyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			Timer_Script.hashTemp.Clear();
			Application.LoadLevel("loadingScene");
			OnDestroy();
			GUI.matrix = svMat; // restore matrix
			return; // the rows below read hashTemp, just cleared
		}
		
		
		if(GUI.Button(new Rect(720,627,250,100),string.Empty,mainMenuButtonSyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			MainMenuController_Script.isFromGamePlay = false;
			Timer_Script.hashTemp.Clear();
			Application.LoadLevel("mainMenuScene");
			OnDestroy();
			GUI.matrix = svMat; // restore matrix
			return; // the rows below read hashTemp, just cleared
		}
		

				
		// All three unlock labels share one rectangle, and each one needs both its display flag
		// and its unlock flag set to 1.
		if(PlayerPrefs.GetInt("displayUnlockedLevel2") == 1)
		{
			if(PlayerPrefs.GetInt("UnlockedLevel2") == 1)
				GUI.Label(new Rect(110,580,400,400),"Level 2 Unlocked",labelsSyle);
		}

		if(PlayerPrefs.GetInt("displayUnlockedLevel3") == 1)
		{
			if(PlayerPrefs.GetInt("UnlockedLevel3") == 1)
				GUI.Label(new Rect(110,580,400,400),"Level 3 Unlocked",labelsSyle);
		}

		if(PlayerPrefs.GetInt("displayUnlockedLevel4") == 1)
		{
			if(PlayerPrefs.GetInt("UnlockedLevel4") == 1)
				GUI.Label(new Rect(110,580,400,400),"Level 4 Unlocked",labelsSyle);
		}

		
		
		// Rows are 45 units apart. Each of the six timePositionArray entries is formatted as a
		// time here and used as the hashTemp key for the name column below.
		GUI.Label(new Rect(760,275,400,400),Timer_Script.setTimeFormatforDisplay(Timer_Script.timePositionArray[0]),labelsSyle);
		GUI.Label(new Rect(760,320,200,200),Timer_Script.setTimeFormatforDisplay(Timer_Script.timePositionArray[1]),labelsSyle);
		GUI.Label(new Rect(760,365,200,200),Timer_Script.setTimeFormatforDisplay(Timer_Script.timePositionArray[2]),labelsSyle);
		GUI.Label(new Rect(760,410,200,200),Timer_Script.setTimeFormatforDisplay(Timer_Script.timePositionArray[3]),labelsSyle);
		GUI.Label(new Rect(760,455,200,200),Timer_Script.setTimeFormatforDisplay(Timer_Script.timePositionArray[4]),labelsSyle);
		GUI.Label(new Rect(760,500,200,200),Timer_Script.setTimeFormatforDisplay(Timer_Script.timePositionArray[5]),labelsSyle);	

		
		GUI.Label(new Rect(430,265,400,400), Timer_Script.hashTemp[Timer_Script.timePositionArray[0]].ToString(),labelsSyle02);
		GUI.Label(new Rect(430,310,200,200), Timer_Script.hashTemp[Timer_Script.timePositionArray[1]].ToString(),labelsSyle02);
		GUI.Label(new Rect(430,355,200,200), Timer_Script.hashTemp[Timer_Script.timePositionArray[2]].ToString(),labelsSyle02);
		GUI.Label(new Rect(430,400,200,200), Timer_Script.hashTemp[Timer_Script.timePositionArray[3]].ToString(),labelsSyle02);
		GUI.Label(new Rect(430,445,200,200), Timer_Script.hashTemp[Timer_Script.timePositionArray[4]].ToString(),labelsSyle02);
		GUI.Label(new Rect(430,490,200,200), Timer_Script.hashTemp[Timer_Script.timePositionArray[5]].ToString(),labelsSyle02);
		
		
		GUI.matrix = svMat; // restore matrix
	}
	
	public virtual void levelUnlockingManagment()
	{
		// Scans all six ranked entries for the one whose hashTemp value reads You and stores its
		// place as PlayerRank, so a match at index 2 stores 3. If none matches, PlayerRank keeps
		// whatever value was stored before.
		for(int i = 0 ; i < 6 ; i++)
		{
			Debug.Log("check: " + Timer_Script.hashTemp[Timer_Script.timePositionArray[i]].ToString() );	
			
			if(string.Equals("You",Timer_Script.hashTemp[Timer_Script.timePositionArray[i]].ToString()))		
				PlayerPrefs.SetInt("PlayerRank",i+1);
		}
		
		// Only a first place unlocks anything, and only the level after the one just raced:
		// winning LevelNumer 1 unlocks level 2, and so on up to level 4.
		if(PlayerPrefs.GetInt("LevelNumer") == 1 && PlayerPrefs.GetInt("PlayerRank") == 1)
			PlayerPrefs.SetInt("UnlockedLevel2",1);
		
		if(PlayerPrefs.GetInt("LevelNumer") == 2 && PlayerPrefs.GetInt("PlayerRank") == 1)
			PlayerPrefs.SetInt("UnlockedLevel3",1);
		
		if(PlayerPrefs.GetInt("LevelNumer") == 3 && PlayerPrefs.GetInt("PlayerRank") == 1)
			PlayerPrefs.SetInt("UnlockedLevel4",1);

	}
	
	
	public virtual void OnDestroy()
	{
		if(PlayerPrefs.GetInt("displayUnlockedLevel2") == 1 && PlayerPrefs.GetInt("UnlockedLevel2") == 1)
			PlayerPrefs.SetInt("displayUnlockedLevel2",0);

		if(PlayerPrefs.GetInt("displayUnlockedLevel3") == 1 && PlayerPrefs.GetInt("UnlockedLevel3") == 1)
			PlayerPrefs.SetInt("displayUnlockedLevel3",0);

		if(PlayerPrefs.GetInt("displayUnlockedLevel4") == 1 && PlayerPrefs.GetInt("UnlockedLevel4") == 1)
			PlayerPrefs.SetInt("displayUnlockedLevel4",0);			
	}
}
