	/*
	 * Shows a full-screen background and four image buttons in a row that load scene indices 2 to
	 * 5. Each click plays a sound, calls AdsManager, requests the scene, then messages the Spinner
	 * object. Escape returns to scene 0.
	 */
	using UnityEngine;

	public class level_selection : MonoBehaviour
	{
		public GUISkin myskin;

		public Texture Backgroundimg;
		public AudioClip ClickSound;
		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
			if(Input.GetKey("escape"))
			
			{
			Application.LoadLevel(0);
				}

		}

		void OnGUI()
		{
		GUI.skin= myskin;

		GUI.DrawTexture(new  Rect(Screen.width*0.00f,Screen.height *0.00f, Screen.width*1f ,Screen.height *1f ),Backgroundimg);


		// Each button is 20% wide and 48% tall from 25% height. Left edges are at 3%, 27%, 52% and
		// 77% of width, which is 38.4, 345.6, 665.6 and 985.6 on a 1280-wide screen.
		if(GUI.Button(new Rect(Screen.width *0.03f ,Screen.height *0.25f ,Screen.width * 0.2f ,Screen.height *0.48f   ) ,string.Empty,myskin.customStyles[7]))
				{
				// audio is this GameObject's AudioSource, so one must be attached. The skin's
				// customStyles needs at least 11 entries, for indices 7 to 10.
				audio.PlayOneShot(ClickSound);
				AdsManager.ShowAdmobUnity();
				Application.LoadLevel(2);
				// A GameObject named Spinner must exist; Find returns null otherwise and this line
				// throws.
				GameObject.Find("Spinner").SendMessage("myload");
				}


		if(GUI.Button(new Rect(Screen.width *0.27f ,Screen.height *0.25f ,Screen.width * 0.2f ,Screen.height *0.48f   ) ,string.Empty,myskin.customStyles[8]))
		{
			audio.PlayOneShot(ClickSound);
			AdsManager.ShowAdmobUnity();
			Application.LoadLevel(3);
			GameObject.Find("Spinner").SendMessage("myload");
		}


		if(GUI.Button(new Rect(Screen.width *0.52f ,Screen.height *0.25f ,Screen.width * 0.2f ,Screen.height *0.48f   ) ,string.Empty,myskin.customStyles[9]))
		{
			audio.PlayOneShot(ClickSound);
			AdsManager.ShowAdmobUnity();
			Application.LoadLevel(4);
			GameObject.Find("Spinner").SendMessage("myload");
		}

		if(GUI.Button(new Rect(Screen.width *0.77f ,Screen.height *0.25f ,Screen.width * 0.2f ,Screen.height *0.48f   ) ,string.Empty,myskin.customStyles[10]))
		{
			audio.PlayOneShot(ClickSound);
			AdsManager.ShowAdmobUnity();
			Application.LoadLevel(5);
			GameObject.Find("Spinner").SendMessage("myload");
		}



		}
	}
