/*
 * Tracks the balls the player has left and the walls still standing, and drives the UI panels that
 * respond to both. Start finds the texts, panels, audio sources, scroll bar and ad components by
 * scene object name, hides the panels and writes the first balls-left label. Every other method
 * relies on those lookups having succeeded. During play, other scripts call minusOneBall and
 * minusOneWall: running out of balls opens the new-chance panel, and clearing the walls opens the
 * win panel and calls the interstitial ad component. Button handlers play a sound, toggle panels,
 * add balls, set the camera field of view, restart or quit.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;




public class ControlCanvasValues : MonoBehaviour
{
    private string fullversionurl;
    public Text ballsLefttext;
    /// <summary>
    /// Starting ball count; minusOneBall takes one per release and addNewballsleftint adds five.
    /// </summary>
    public int ballsleftint = 20;
    public Text levelText;
    public int levelint = 1;
    public GameObject downloadbutton;
    public GameObject fullversion;
    /// <summary>
    /// Walls left to clear. With 14, thirteen calls to minusOneWall bring it down to 1, and the
    /// fourteenth call finds it below 2 and shows the win panel.
    /// </summary>
    public int wallsBegan = 14;
    public GameObject youWinPanel;
    public GameObject newChancePanel;
    public GameObject cameraSettengsPanel;
    public GameObject whatchVideoButton;
    public GameObject backToTheGameButton;
    public GameObject startOverButton;
    /// <summary>
    /// A value of 2 hides the fullversion object in Start; any other value leaves it shown.
    /// </summary>
    public int fullversionint = 1;
    LevelsManager levelsManager;
    AdmobVideoAds admobVideoAds;
    public AdmobIntAds admobIntAds;
    public SceneManager scaneManager;
    public Scrollbar scrollbar;
    public float m_FieldOfView;
    public AudioSource menuPubup;
    public AudioSource lossAudio;
    // Use this for initialization
    void Start()
    {
        fullversionurl = "https://games.example/page/";
        ballsLefttext = GameObject.Find("ballsleft").GetComponent<Text>();
        levelText = GameObject.Find("level").GetComponent<Text>();
        youWinPanel = GameObject.Find("youWinPanel");
        fullversion = GameObject.Find("fullversion");
        downloadbutton = GameObject.Find("download");


        if (fullversionint == 2)
        {
            fullversion.SetActive(false);
        }
        menuPubup = GameObject.Find("menuPubup").GetComponent<AudioSource>();
        lossAudio = GameObject.Find("lossAudio").GetComponent<AudioSource>();
        newChancePanel = GameObject.Find("Panel");
        cameraSettengsPanel = GameObject.Find("fieldOfViewCamer");
        scrollbar = GameObject.Find("Scrollbar").GetComponent<Scrollbar>();
        // The panels are hidden only after they have been looked up, because GameObject.Find skips
        // inactive objects and an earlier hide would leave these fields null.
        cameraSettengsPanel.SetActive(false);
        levelsManager = GameObject.Find("LevelManagerObject").GetComponent<LevelsManager>();
        admobIntAds = GameObject.Find("admobIntAdsobject").GetComponent<AdmobIntAds>();
        admobVideoAds = GameObject.Find("AdmobVideoAds").GetComponent<AdmobVideoAds>();
        newChancePanel.SetActive(false);
        youWinPanel.SetActive(false);
        ballsLefttext.text = " Balls Left : " + ballsleftint;
        // The scroll bar value runs from 0 to 1, so the stored field of view spans 0 to 100; for
        // example, 0.6 gives 60. It is only stored here and is not applied to the camera until
        // changeCameraView runs.
        m_FieldOfView = scrollbar.value * 100;
    }
    public void getNewVersionUrl()
    {
        Application.OpenURL("https://games.example/news");
    }
    public void changeCameraView()
    {
        m_FieldOfView = scrollbar.value * 100;
        Camera.main.fieldOfView = m_FieldOfView;
    }
    public void addNewLevelInt()
    {
        levelint += 1;
    }
    public void closeApp()
    {
        lossAudio.Play();
        Application.Quit();
    }
    public void addNewballsleftint()
    {
        ballsleftint += 5;
        ballsLefttext.text = " Balls Left : " + ballsleftint;
        newChancePanel.SetActive(false);

    }
    public void addNewballsleftintWhatchNow()
    {
        // Only starts the video ad; no ball count changes in this method.
        admobVideoAds.watchVideoNow();
    }
    public void closeCameraViewChangePanel()
    {
        menuPubup.Play();
        cameraSettengsPanel.SetActive(false);

    }
    public void openCameraViewChangePanel()
    {
        menuPubup.Play();
        cameraSettengsPanel.SetActive(true);
    }
    public void openNewChancePanel()
    {
        menuPubup.Play();
        newChancePanel.SetActive(true);
    }
    public void closeNewChancePanel()
    {
        menuPubup.Play();
        // With zero balls the panel stays open and only the sound plays.
        if (ballsleftint > 0)
        {
            newChancePanel.SetActive(false);
        }
    }
    public void startOver()
    {
        lossAudio.Play();
        // The static changeLevel loads whatever the shared levelname holds, so the name must be
        // set first.
        LevelsManager.levelname = "SampleScene";
        LevelsManager.changeLevel();
    }
    public void minusOneBall()
    {
        // At zero the count is not decremented further; the new-chance panel opens instead.
        if (ballsleftint < 1)
        {
            newChancePanel.SetActive(true);
        }
        else
        {
            ballsleftint--;
            ballsLefttext.text = " Balls Left : " + ballsleftint;
        }
    }
    public void minusOneWall()
    {
        if (wallsBegan < 2)
        {
            youWinPanel.SetActive(true);

            // An exception from the ad call is caught and dropped, so the win panel, already
            // shown, stays up.
            try
            {
                admobIntAds.GameOver();
            }
            catch (System.Exception)
            {
            }

        }
        else
        {
            wallsBegan--;

        }
    }

}
