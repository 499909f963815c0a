using UnityEngine;

public class stage : MonoBehaviour
{
    public GameObject[] objects;

    // distanceMatch2 sends onStart when the enemy comes within reach of the player.
    void onStart()
    {
        foreach (GameObject obj in objects)
        {
            obj.SetActive(true);
        }
    }
}
