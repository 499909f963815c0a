/*
 * Sits on the moving object, ends a level on trigger contact, and runs the pause, game-over and
 * level-clear panels. The pause button or OnTriggerEnter sets one of three flags and freezes time
 * with timeScale 0. OnGUI then draws the panel for each set flag on every GUI event. Its buttons
 * either clear the pause flag or load a scene. Each of those buttons sets timeScale back to 1,
 * because the value is global and would otherwise carry a frozen clock into the next scene.
 */
using UnityEngine;

public class Clearpoint : MonoBehaviour
{
	public GUISkin MySkin;
	/// <summary>
	/// The pause button and OnTriggerEnter set these flags, and OnGUI reads them. Only gamepause is
	/// set back to false here; the other two start false again only when a reloaded scene creates a
	/// fresh instance.
	/// </summary>
	public bool gamepause;
	public bool gameOver;
	public bool islevelclear;
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked every frame, so holding Escape requests scene 1 on each frame. Update still runs
		// while timeScale is 0, so this also works with a panel open.
		if(Input.GetKey("escape"))
			
		{
			Application.LoadLevel(1);
		}
		
	}
	
	//on Gui function start
	void OnGUI()
		
	{
		//paues button
		
		
		if(GUI.Button(new Rect(Screen.width *0.91f ,Screen.height *0, Screen.width *0.1f ,Screen.height *0.1f), string.Empty ,MySkin.customStyles[0]))
			
			
			
		{
			// The pause button covers 10% of width and height at the top right: 128x72 at x 1164.8
			// on a 1280x720 screen.
			Debug.Log("game paused");
			AdsManager.ShowUnityAdmob();
			// A timeScale of zero stops physics and scaled time, but OnGUI keeps being called, so
			// the panel buttons below stay usable.
			Time.timeScale = 0;
			gamepause = true;
		}
		
		
		if(gamepause ==true)
			
		{
			// All three panels share one rect of 50% by 70% of the screen from (23%, 12%), which
			// is 640x504 at (294.4, 86.4) on 1280x720. The buttons stack at x 40% with tops near
			// 34%, 46% and 61%.
			GUI.DrawTexture(new Rect(Screen.width* 0.23f ,Screen.height *0.12f ,Screen.width *0.5f ,Screen.height *0.7f ),PausePannel);
			
			//replay button
			
			
			if(GUI.Button(new Rect(Screen.width *0.4f ,Screen.height *0.34f ,Screen.width *0.21f ,Screen.height *0.11f ) ,string.Empty ,MySkin.customStyles[1]))
				
				
				
			{
				
				// Reloads the current scene by index. timeScale is reset after the request because
				// the static value survives the load.
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1;
				
			}
			
			//replay button
			
			//resume button
			
			if(GUI.Button(new Rect(Screen.width *0.4f ,Screen.height *0.461f ,Screen.width *0.21f ,Screen.height *0.11f ) ,string.Empty ,MySkin.customStyles[2]))
				
				
				
			{
				
				// Resume only clears the flag and restores time, and loads no scene, so play
				// continues from where it stopped.
				gamepause = false;
				Time.timeScale = 1;
				
			}
			
			
			//resume button
			
			// Home button
			if(GUI.Button(new Rect(Screen.width *0.4f ,Screen.height *0.61f ,Screen.width *0.21f ,Screen.height *0.11f ) ,string.Empty ,MySkin.customStyles[3]))
				
				
				
			{
				// Home loads scene index 1, the same index the start menu's Play button requests.
				AdsManager.ShowUnityAdmob();
				Application.LoadLevel(1);
				Time.timeScale = 1;
				
			}
			
			
			//home button
		}
		// The flags are tested separately rather than with else-if, so several panels can draw in
		// one event, each painting over the previous.
		if (gameOver)
		{
			
			//game over panel
			GUI.DrawTexture(new Rect(Screen.width* 0.23f ,Screen.height *0.12f ,Screen.width*0.5f ,Screen.height *0.7f),GameOverPanel);
			
			//replay button
			if(GUI.Button(new Rect(Screen.width *0.4f ,Screen.height *0.34f ,Screen.width *0.21f ,Screen.height *0.11f) ,string.Empty ,MySkin.customStyles[1]))
				
				
				
			{
				
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale =1;
			}
			
			//replay button
			
			
			//menu
			if(GUI.Button(new Rect(Screen.width *0.4f ,Screen.height *0.46f ,Screen.width *0.21f ,Screen.height *0.11f) ,string.Empty ,MySkin.customStyles[4]))
				
				
				
			{
				// Menu loads scene index 0, while the Home button below loads index 1.
				Application.LoadLevel(0);
				Time.timeScale =1;
			}
			
			//menu
			
			
			//home button
			if(GUI.Button(new Rect(Screen.width *0.4f ,Screen.height *0.61f ,Screen.width *0.21f ,Screen.height *0.11f   ) ,string.Empty ,MySkin.customStyles[3]))
				
				
				
			{
				
				Application.LoadLevel(1);
				Time.timeScale =1;
			}
			
			
			//home button
		}
		
		// Set by OnTriggerEnter when the Clearpoint collider is reached.
		if(islevelclear ==true)
			
			
			
		{
			GUI.DrawTexture(new Rect(Screen.width *0.23f ,Screen.height *0.12f ,Screen.width* 0.5f ,Screen.height*0.7f),LeveClearPanel);
			
			
			//restart button
			if(GUI.Button( new  Rect(Screen.width *0.4f ,Screen.height *0.34f ,Screen.width *0.21f ,Screen.height *0.11f) ,string.Empty ,MySkin.customStyles[1]))
				
				
				
			{
				
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale =1;
			}
			
			//restart button
			
			
			//next level
			if(GUI.Button( new  Rect(Screen.width *0.4f ,Screen.height *0.46f ,Screen.width *0.21f ,Screen.height *0.11f) ,string.Empty ,MySkin.customStyles[4]))
				
				
				
			{
				
				// The next level is a fixed scene index, 3 here, whereas Clearpoint1 and
				// Clearpoint2 use 4 and 5.
				Application.LoadLevel(3);
				Time.timeScale =1;
				
			}
			
			//next level
			
			
			
			//home
			if(GUI.Button( new  Rect(Screen.width *0.4f ,Screen.height *0.61f ,Screen.width *0.21f ,Screen.height *0.11f) ,string.Empty ,MySkin.customStyles[3]))
				
				
				
			{
				AdsManager.ShowAdmobUnity();
				Application.LoadLevel(1);
				Time.timeScale =1;
				
			}
			
			
			//home
		}
		
		
		//on Gui function end
	}
	
	/// <summary>
	/// Matches the other collider by its exact GameObject name, and both tests run on every
	/// contact. Unity calls this only when a trigger collider is involved and one side has a
	/// Rigidbody.
	/// </summary>
	void OnTriggerEnter( Collider  col )
	{
		if(col.gameObject.name =="Clearpoint")
		{
			
			
			print("Level Cleared");
			islevelclear =true;
			// Freezing time here stops further movement until a panel button sets timeScale back
			// to 1.
			AdsManager.ShowAdmobUnity();
			Time.timeScale=0;
			
		}
		
		// Touching the object named Water_Collider is the failure case and raises the game-over
		// panel instead.
		if(col.gameObject. name =="Water_Collider")
		{
			
			
			print("Level Failed");
			gameOver =true;
			AdsManager.ShowAdmobUnity();
			Time.timeScale=0;
		}
		
		
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Assigned in the Inspector, each texture is drawn only while its matching flag is true.
	/// </summary>
	public Texture PausePannel;
	
		public Texture LeveClearPanel;
	
	public Texture GameOverPanel;
	
	
}
