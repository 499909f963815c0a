/*
 * Draws a full-screen start menu with immediate-mode GUI and two image-only buttons. Start shows a
 * banner, Play hides it and requests scene index 1, the other button opens a store page, and
 * Escape quits.
 */
using UnityEngine;

public class LiveMenu : MonoBehaviour
{
	public GUISkin MyGui;
	public Texture GameTitleTexture;
	public Texture Background;
	public Texture Backframe;
	
	
	// Use this for initialization
	void Start ()
	{
		// Runs once when the component starts, so the banner stays up until the Play handler hides
		// it.
		AdsManager.ShowBanner();

		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKey("escape"))
		{
			Application.Quit();
		}
		
	}
	
	
	void OnGUI()
	{
		//SUBMENU
		GUI.skin = MyGui;
		// The textures are drawn in the order background, frame, title, so each one paints over
		// the last. On 1280x720 the frame rect is 384x288 at (38.4, 244.8).
		GUI.DrawTexture(new  Rect(Screen.width*0.0f,Screen.height *0.00f, Screen.width*1f ,Screen.height *1f ),Background);
		GUI.DrawTexture(new  Rect(Screen.width*0.03f,Screen.height *0.34f, Screen.width*0.3f ,Screen.height *0.40f ),Backframe);
		GUI.DrawTexture(new  Rect(Screen.width*0.00f,Screen.height *0.32f, Screen.width*0.3f ,Screen.height *0.53f ),GameTitleTexture);
		
		
		
		//play
		if(GUI.Button(new Rect(Screen.width *0.64f ,Screen.height *0.35f ,Screen.width *0.34f ,Screen.height *0.201f   ) ,string.Empty ,MyGui.customStyles[5]))
		{
			
			Debug.Log("play button click ");
			AdsManager.ShowUnityAdmob();
			AdsManager.HideBanner();
			Application.LoadLevel(1);
			// A GameObject named Spinner with a myload receiver must exist in this scene. Find
			// returns null otherwise and this call throws.
			GameObject.Find("Spinner").SendMessage("myload");
			
		}
		
		
		//more games
		
		
		
		if(GUI.Button(new Rect(Screen.width *0.63f ,Screen.height *0.50f ,Screen.width *0.36f ,Screen.height *0.21f   ) ,string.Empty ,MyGui.customStyles[6]))
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			GameObject.Find("Spinner").SendMessage("myload");
		
		}
		
	}
}
