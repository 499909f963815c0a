/*
 * Runs a gameplay scene: it activates the level object picked by the saved "loadlevel" number and
 * counts a timer down on screen. It freezes time and shows a fail panel when the timer runs out,
 * or a success panel when parkingcoll.parkcheck is raised. clickbtn handles the pause menu and
 * scene changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelmanager : MonoBehaviour
{

    public GameObject[] levels;
    public GameObject[] PFC;
    public Text timer;
    public int count;
    public bool failcheck;
    public bool levelcheck;
    void Start()
    {
        // The static flag outlives scene loads, so it is cleared before play.
        parkingcoll.parkcheck = false;
        Time.timeScale = 1;
        AdsManager.HideBanner();
        // First tick after 1 second, then every 0.5 seconds of scaled time, so a count of 120
        // lasts about 60 seconds, and ticks stop while timeScale is 0.
        InvokeRepeating("timergame", 1 , 0.5f);
    }

    public void timergame()
    {
        count -= 1;
        timer.text = "" + count;
    }
    void Update()
    {
        // levelcheck lets only the first matching frame activate a level and set count.
        if (PlayerPrefs.GetInt("loadlevel") == 1 && levelcheck == false)
        {
            levels[0].SetActive(true);
            count = 120;
            levelcheck = true;
        }
         if (PlayerPrefs.GetInt("loadlevel") == 2 && levelcheck == false)
        {
            levels[1].SetActive(true);
            count = 180;
            levelcheck = true;
        }
         if (PlayerPrefs.GetInt("loadlevel") == 3 && levelcheck == false)
        {
            levels[3].SetActive(true);
            count = 200;
            levelcheck = true;
        }
         if (PlayerPrefs.GetInt("loadlevel") == 4 && levelcheck == false)
        {
            levels[4].SetActive(true);
            count = 200;
            levelcheck = true;
        }
         if (PlayerPrefs.GetInt("loadlevel") == 5 && levelcheck == false)
        {
            levels[5].SetActive(true);
            count = 200;
            levelcheck = true;
        }
         if (PlayerPrefs.GetInt("loadlevel") == 6 && levelcheck == false)
        {
            levels[6].SetActive(true);
            count = 200;
            levelcheck = true;
        }
        if(count <= 1 && failcheck == false)
        {
            Time.timeScale = 0;
            PFC[1].SetActive(true);
            failcheck = true;
        }
        if (parkingcoll.parkcheck == true)
        {
            Time.timeScale = 0;
            PFC[2].SetActive(true);
        }
    }
    public void clickbtn(string btn)
    {
        if (btn == "pause")
        {
            Time.timeScale = 0;
            AdsManager.ShowUnityAdmob();
            PFC[0].SetActive(true);
        }
        else if (btn == "resume")
        {
            Time.timeScale = 1;
            PFC[0].SetActive(false);
        }
        else if (btn == "restart")
        {
           Application.LoadLevel(Application.loadedLevel);
        }
        else if(btn == "main")
        {
           
            AdsManager.ShowUnityAdmob();
            Application.LoadLevel(0);
        }
        else if (btn == "next")
        {
            // Writes "1" under "levelss" plus the level number, e.g. "levelss2" after level 2,
            // which mainmenu.Start reads to enable a button.
            PlayerPrefs.SetString("levelss" + PlayerPrefs.GetInt("loadlevel"), "1");
            Application.LoadLevel(0);
        }
    }
}
