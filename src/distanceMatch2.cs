using UnityEngine;

public class distanceMatch2 : MonoBehaviour {

	public GameObject player;
	public GameObject enemy;

	public float distance = 20f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Distance is in world units and the check is inclusive, so exactly 20 units apart
		// matches.
		if (enemy != null && Vector3.Distance (enemy.transform.position, player.transform.position) <= distance) {
			GameObject.Find("STAG1").SendMessage("onStart");
			DestroyObject(enemy);
			enemy = null;
			print("Distance 2 Matched");
		}
	}
}
