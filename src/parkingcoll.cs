using UnityEngine;

public class parkingcoll : MonoBehaviour {

    /// <summary>
    /// Static so levelmanager can read it without a reference. Both this Start and levelmanager's
    /// Start reset it.
    /// </summary>
    public static bool parkcheck;
	// Use this for initialization
	void Start () {
        parkcheck = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "tractor")
        {
            parkcheck = true;
            Debug.Log("tractor enter");
        }
    }
}
