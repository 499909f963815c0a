using UnityEngine;

public class spinner : MonoBehaviour
{
	public Texture loadingimg;
	public bool loading;

	// The menus send myload when they start loading a scene.
	void myload()
	{
		loading = true;
	}

	void OnGUI()
	{
		if(loading == true)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingimg);
		}
	}
}
