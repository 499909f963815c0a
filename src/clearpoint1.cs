/*
 * Ends the level on trigger contact and draws in-level pause, game-over and level-clear panels,
 * with no ad calls. A trigger or the pause button sets a flag and stops time. OnGUI draws a panel
 * per set flag on every GUI event, and the buttons restore timeScale to 1 when they resume or load
 * a scene. This layout uses larger panels than Clearpoint, and its next-level button targets scene
 * 4.
 */
using UnityEngine;

public class Clearpoint1 : MonoBehaviour
{

	public GUISkin MySkin;
	/// <summary>
	/// gamepause is cleared by the Resume button. gameOver and islevelclear stay true until a scene
	/// load replaces this instance.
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
		// Update still runs at timeScale 0, so Escape requests scene 1 from any state and repeats
		// on each frame it is held.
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
			// Stopping scaled time pauses physics, while OnGUI keeps running so the panel stays
			// interactive.
			Time.timeScale = 0;
			gamepause = true;
		}
		
		
		if(gamepause ==true)
			
		{
			// The panels here are 60% by 80% of the screen from (23%, 12%), which is 768x576 at
			// (294.4, 86.4) on 1280x720.
			GUI.DrawTexture(new Rect(Screen.width* 0.23f ,Screen.height *0.12f ,Screen.width *0.6f ,Screen.height *0.8f ),PausePannel);
			
			//replay button
			
			
			if(GUI.Button(new Rect(Screen.width *0.42f ,Screen.height *0.4f ,Screen.width *0.2f ,Screen.height *0.13f ) ,string.Empty ,MySkin.customStyles[1]))
				
				
				
			{
				
				// The current scene index is reloaded, and timeScale is reset afterwards because
				// it is global and persists across loads.
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1;


			}
			
			//replay button
			
			//resume button
			
			if(GUI.Button(new Rect(Screen.width *0.42f ,Screen.height *0.54f ,Screen.width *0.2f ,Screen.height *0.13f ) ,string.Empty ,MySkin.customStyles[2]))
				
				
				
			{

					// No scene load follows, so the level resumes exactly where it froze.
					gamepause = false;
				Time.timeScale = 1;


			}

			
			//resume button
			
			// Home button
			if(GUI.Button(new Rect(Screen.width *0.42f ,Screen.height *0.68f ,Screen.width *0.2f ,Screen.height *0.13f ) ,string.Empty ,MySkin.customStyles[3]))
				
				
				
			{

				// Home goes to scene index 1.
				Application.LoadLevel(1);
				Time.timeScale = 1;
				
			}
	

			//home button
		}
		 // Each flag gets its own if, so overlapping flags draw several panels, with later ones on
		 // top.
		 if (gameOver)
		{

			//game over panel
			GUI.DrawTexture(new Rect(Screen.width* 0.23f ,Screen.height *0.12f ,Screen.width*0.6f ,Screen.height *0.8f),GameOverPanel);
			
			//replay button
			if(GUI.Button(new Rect(Screen.width *0.42f ,Screen.height *0.4f ,Screen.width *0.2f ,Screen.height *0.13f) ,string.Empty ,MySkin.customStyles[1]))
				
				
				
			{

				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale =1;
			}
			
			//replay button
			
			
			//menu
			if(GUI.Button(new Rect(Screen.width *0.42f ,Screen.height *0.54f ,Screen.width *0.2f ,Screen.height *0.13f) ,string.Empty ,MySkin.customStyles[4]))
				
				
				
			{
				// Menu goes to scene index 0, unlike Home, which goes to 1.
				Application.LoadLevel(0);
				Time.timeScale =1;
			}
			
			//menu
			
			
			//home button
			if(GUI.Button(new Rect(Screen.width *0.42f ,Screen.height *0.68f ,Screen.width *0.2f ,Screen.height *0.13f   ) ,string.Empty ,MySkin.customStyles[3]))
				
				
				
			{

				Application.LoadLevel(1);
				Time.timeScale =1;
			}
	

			//home button
		}
		
		if(islevelclear ==true)
			
			
			
		{

			GUI.DrawTexture(new Rect(Screen.width *0.23f ,Screen.height *0.12f ,Screen.width* 0.6f ,Screen.height*0.8f),LeveClearPanel);
			
			
			//restart button
			if(GUI.Button( new  Rect(Screen.width *0.42f ,Screen.height *0.4f ,Screen.width *0.2f ,Screen.height *0.13f) ,string.Empty ,MySkin.customStyles[1]))
				
				
				
			{
	
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale =1;
			}
			
			//restart button
			
			
			//next level
			if(GUI.Button( new  Rect(Screen.width *0.42f ,Screen.height *0.54f ,Screen.width *0.2f ,Screen.height *0.13f) ,string.Empty ,MySkin.customStyles[4]))
				
				
				
			{
	
				// The next level is fixed at scene index 4 for this component.
				Application.LoadLevel(4);
				Time.timeScale =1;
			
			}
			
			//next level
			
			
			
			//home
			if(GUI.Button( new  Rect(Screen.width *0.42f ,Screen.height *0.68f ,Screen.width *0.2f ,Screen.height *0.13f) ,string.Empty ,MySkin.customStyles[3]))
				
				
				
			{
	
				Application.LoadLevel(1);
				Time.timeScale =1;
	
			}
			
			
			//home
		}


		//on Gui function end
	}
	
	/// <summary>
	/// Compares the other GameObject's name exactly, and both checks run independently. A trigger
	/// collider and a Rigidbody on one side are needed for Unity to call this.
	/// </summary>
	void OnTriggerEnter( Collider  col )
	{
		if(col.gameObject.name =="Clearpoint")
		{


			print("Level Cleared");
			islevelclear =true;
			// Time stays frozen until a restart, next-level or home button resets it.
			Time.timeScale=0;
			
	
		}
		
		if(col.gameObject. name =="Water_Collider")
		{


			print("Level Failed");
			gameOver =true;
			// Water contact takes the failure branch and freezes time the same way.
			Time.timeScale=0;
		}
		
		
	}
	
	
	



	/// <summary>
	/// These panel textures come from the Inspector and are shown only while their flags are set.
	/// </summary>
	public Texture PausePannel;
	
	public Texture LeveClearPanel;
	
	public Texture GameOverPanel;

	
	
}
