using UnityEngine;

/// <summary>
/// Credits screen drawn with immediate-mode GUI in a fixed 1024x768 layout.
/// </summary>
[System.Serializable]
public class CreditsController_Script1 : MonoBehaviour
{

	private float originalWidth = 1024;
	private float originalHeight = 768;
	private Vector3 scale;
	
	public GUISkin skin;

	public virtual void Start () 
	{
	
	}
	
	public virtual void Update () 
	{

	}
	
	public virtual void OnGUI()
	{
		// Scale from the 1024x768 design size to the real screen. Example: a 2048x1536 screen
		// gives a scale of 2 on both axes.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		
		var svMat = GUI.matrix; // save current matrix
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); // substitute matrix - only scale is altered from standard

		// Size
		GUI.skin.label.fontSize = 30;

		// back button
		if(GUI.Button(new Rect(100,originalHeight-120,100,100),"Back"))
		{
			// Scene name must match the build settings.
			Application.LoadLevel("mainMenuScene");
		}
				
		GUI.matrix = svMat; // restore matrix
	}
}
