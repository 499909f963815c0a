/*
 * Drives the main menu: Start unlocks level buttons from saved flags, button handles sound
 * toggling, the level panel and store links, and level starts a chosen level. Every action plays
 * clip[0] as a click through the AudioSource on this object. level records the choice in
 * PlayerPrefs under "loadlevel", which levelmanager reads after scene 1 loads to activate the
 * matching level object.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{

    public GameObject[] menues;
    public GameObject[] levels;
    public Button[] btns;


    public int i;
    public AudioClip[] clip;
    public AudioSource background;
    public void Start()
    {
        // Resets timeScale, since the gameplay scene can leave it at 0 when paused, failed or
        // finished before returning here.
        Time.timeScale = 1;
        AdsManager.ShowBanner();
        // Checks buttons 1 to 5: btns[i] is enabled only when "levelss" + i holds "1", which
        // levelmanager writes on "next". For example, finishing level 1 stores "levelss1" and
        // enables btns[1].
        i = 1;
        while (i <= 5)
        {
            if (PlayerPrefs.GetString("levelss" + i) == "1")
            {
                Debug.Log("jordan" + i);
                btns[i].interactable = true;

            }
            else
            {

                btns[i].interactable = false;
            }
            i++;
        }
    }
    void Update()
    {

    }
    public void button(string name)
    {
        // soundon hides menues[2] and stops the background music; soundoff does the reverse, so
        // menues[2] is shown only while music plays.
        if (name == "soundon")
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);
            menues[2].SetActive(false);
            background.Stop();
        }
        if (name == "soundoff")
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);
            background.Play();
            menues[2].SetActive(true);
        }
        if (name == "Play")
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);
            AdsManager.ShowUnityAdmob();
            // menues[1] is the panel that the "back" action hides again.
            menues[1].SetActive(true);
        }
        
        if (name == "More")
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Elteza%20Apps&hl=en");
        }
        if (name == "Rate")
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalrelor.tractor.driving.simulator.games");
        }
        if (name == "back")
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);
            menues[1].SetActive(false);
        }
    }
    /// <summary>
    /// Values outside 1 to 6 do nothing.
    /// </summary>
    public void level(int level)
    {
        if (level == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);
            AdsManager.ShowAdmobUnity();
            // Each branch differs only in the number written to "loadlevel"; menues[4] is shown
            // while scene 1 loads.
            menues[4].SetActive(true);
            Application.LoadLevel(1);
            PlayerPrefs.SetInt("loadlevel", 1);
        }
        else if (level == 2)
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);
            AdsManager.ShowAdmobUnity();
            menues[4].SetActive(true);
            Application.LoadLevel(1);
            PlayerPrefs.SetInt("loadlevel", 2);
        }
        else if (level == 3)
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);

            AdsManager.ShowAdmobUnity();
            menues[4].SetActive(true);
            Application.LoadLevel(1);
            PlayerPrefs.SetInt("loadlevel", 3);

        }
        else if (level == 4)
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);

            AdsManager.ShowAdmobUnity();
            menues[4].SetActive(true);
            Application.LoadLevel(1);
            PlayerPrefs.SetInt("loadlevel", 4);
        }
        else if (level == 5)
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);

            AdsManager.ShowAdmobUnity();
            menues[4].SetActive(true);
            Application.LoadLevel(1);
            PlayerPrefs.SetInt("loadlevel", 5);

        }
        else if (level == 6)
        {
            GetComponent<AudioSource>().PlayOneShot(clip[0]);

            AdsManager.ShowAdmobUnity();
            menues[4].SetActive(true);
            Application.LoadLevel(1);
            PlayerPrefs.SetInt("loadlevel", 6);

        }
    }
}
