/*
 * Runs the main menu screen. Start seeds saved PlayerPrefs values, attaches handlers to the
 * TouchDown_Click_Event of buttons found by name, and builds an AudioSource for click sounds. It
 * also opens a rating dialog when the stored "rateus" value is 1. Each handler plays the click
 * sound, then opens a URL, switches scenes through SceneSwitcher, or calls
 * GooglePlayCenterWrapper. While the rating dialog is open, EnableButtons(false) turns off the
 * main buttons, and each dialog answer hides it and turns them back on. PlayButtonSound uses the
 * AudioSource created in Start, so no handler may run before Start.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MainMenuScript : MonoBehaviour
{
    private AudioClip sound_mainMenu;
    private AudioClip sound_buttonClick;
    private AudioSource audio_button;
    /// <summary>
    /// Set in the Inspector. Start hides it unless "rateus" is 1, and Update checks it for null
    /// before reading activeSelf.
    /// </summary>
    public GameObject ratingDialog;
    public GameObject ConsoliToActivate;
    private DialogButton button_likeit, button_notnow, button_bug;
    /// <summary>
    /// Assigned only on Android, so this and exitClassObject stay null on other platforms.
    /// </summary>
    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
    private GameObject lockedMissionDialog;
    public GameObject[] briefArray;
    /// <summary>
    /// The mission button now highlighted. The mission handler calls Normal() on it before
    /// highlighting the newly chosen button.
    /// </summary>
    private GameObject selectedMission;
    private TextMesh text_cash, text_rank;
    private SceneSwitcher sceneSwitcher;

    /// <summary>
    /// Level number used to build unlock keys as "l" + index + "m" + mission, and "Level" + index.
    /// For example, index 1 with mission 2 reads "l1m2". The shown code never changes it from 1.
    /// </summary>
    private int index = 1;

    //Selected
    int missionIndex = 1;

    void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
    }

    void Awake()
    {
        // Runs in Awake, so this object is active before Start methods run in the loaded scene.
        ConsoliToActivate.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(GameObject.Find("AdMob"));
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //Initial Weapon Selection
        if (PlayerPrefs.GetString("Selected Gun", "none").Equals("none"))
        {
            PlayerPrefs.SetString("Selected Gun", "Rifle");
            PlayerPrefs.Save();
            GameConstants.SelectedWeaponName = "Rifle";
        }
        sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();

        // Mission 1 of levels 1 to 3 is written as unlocked on every Start, and the selected level
        // is reset to "Level1".
        PlayerPrefs.SetInt("l1m1", 1);
        PlayerPrefs.SetInt("l2m1", 1);
        PlayerPrefs.SetInt("l3m1", 1);
        PlayerPrefs.SetString("selectedLevel", "Level1");





        //OnClick Listeners
        GameObject.Find("PlayButton").GetComponent<DialogButton>().TouchDown_Click_Event += playButton_OnClickListener;
        GameObject.Find("MoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += moreButton_OnClickListener;
        GameObject.Find("RateUsButton").GetComponent<DialogButton>().TouchDown_Click_Event += RateusButton_OnClickListener;
        GameObject.Find("StoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += storeButton_OnClickListener;
        GameObject.Find("FBlike").GetComponent<DialogButton>().TouchDown_Click_Event += fblikeButton_OnClickListener;
        GameObject.Find("PolicyButton").GetComponent<DialogButton>().TouchDown_Click_Event += privacyPolicy_OnClickListener;
        GameObject.Find("GCLogin").GetComponent<DialogButton>().TouchDown_Click_Event += GameCenterButton_OnClickListener;
        GameObject.Find("Achivements").GetComponent<DialogButton>().TouchDown_Click_Event += AchievementButton_OnClickListener;

        //Mission Buttons
        lockedMissionDialog = GameObject.Find("LockedMissionDialog");

        sound_buttonClick = (AudioClip)Resources.Load("Sound/Button Click2", typeof(AudioClip));
        // A new AudioSource is added to this object each time Start runs. PlayOneShot later plays
        // the clip it is given, not the clip field.
        audio_button = transform.gameObject.AddComponent<AudioSource>();
        audio_button.clip = sound_buttonClick;
        audio_button.playOnAwake = false;
        audio_button.Stop();
        audio_button.loop = false;
        audio_button.volume = 1;
        audio_button.rolloffMode = AudioRolloffMode.Linear;

        if (GameConstants.wasInGamePlay)
        {
            GameConstants.wasInGamePlay = false;
        }

        ConsoliAds.Instance.LogScreen("MainMenu");


        //RatingDialog
        ratingDialog.SetActive(false);
        // A value of 1 shows the dialog. The dialog must be activated before its buttons can be
        // found by name, and the main buttons are then disabled until one of them is pressed.
        if (PlayerPrefs.GetInt("rateus") == 1)
        {
            ratingDialog.SetActive(true);
            ratingDialog.SendMessage("showRateUs", gameObject);
            GameObject.Find("button_likeit").GetComponent<DialogButton>().TouchDown_Click_Event += likeItButton_OnClickListener;
            GameObject.Find("button_notnow").GetComponent<DialogButton>().TouchDown_Click_Event += notNowButton_OnClickListener;
            GameObject.Find("button_bug").GetComponent<DialogButton>().TouchDown_Click_Event += bugButton_OnClickListener;
            EnableButtons(false);
        }

        // A value of 2 is reset to 0, so the dialog is not shown on this visit.
        if (PlayerPrefs.GetInt("rateus") == 2)
        {
            PlayerPrefs.SetInt("rateus", 0);
        }

        // Saves the seeded mission keys, the selected level and any "rateus" change in one write.
        PlayerPrefs.Save();


        // On Android, gets the Java singleton through its static "instance" method and asks it to
        // build the exit dialog.
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");

            // Invoke static method
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");

            // Invoke method with parameters        
            exitClassObject.Call("CreateExitDialog");
        }
    }

    /// <summary>
    /// Starts sign-in only when not already signed in. Otherwise it only plays the sound.
    /// </summary>
    public void GameCenterButton_OnClickListener(GameObject obj)
    {
        PlayButtonSound();
        if (!GooglePlayCenterWrapper.isSignedIn())
        {
            GooglePlayCenterWrapper.beginSignIn();

            Debug.Log("Unity ***  Signing In ");
        }
       
    }

    /// <summary>
    /// Plays the click sound and opens the achievements screen.
    /// </summary>
    public void onSignInSucceededEventListener()
    {

        PlayButtonSound();
        GooglePlayCenterWrapper.showAcievements();
    }

    /// <summary>
    /// When not signed in, this starts sign-in only. Achievements need a second tap or the sign-in
    /// success handler.
    /// </summary>
    void AchievementButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();
        if (GooglePlayCenterWrapper.isSignedIn())
        {
            GooglePlayCenterWrapper.showAcievements();

            Debug.Log(" Unity *** Achievements   ");
        }
        else
        {
            GooglePlayCenterWrapper.beginSignIn();

            Debug.Log("Unity ***  Signing In ");
        }

    }

    /// <summary>
    /// Tagging holds the mission number. A missing key reads as 0, so any mission not marked 1
    /// counts as locked and shows lockedMissionDialog.
    /// </summary>
    void missionSelectionButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();
        int missionNo = sender.GetComponent<DialogButton>().Tagging;

        if (PlayerPrefs.GetInt("l" + index + "m" + missionNo) == 1)
        {  //1st mission is always playable
            GameConstants.levelNo = index;
            selectedMission.GetComponent<DialogButton>().Normal();
            sender.GetComponent<DialogButton>().Selected();
            selectedMission = sender;
        }
        else
        {
            sender.GetComponent<DialogButton>().Normal();
            lockedMissionDialog.SetActive(true);
            // Every object tagged "Button" is disabled while the locked dialog is open.
            // lockedMissionOkButton_OnClickListener re-enables the same tag.
            GameObject[] ButtonTag = GameObject.FindGameObjectsWithTag("Button");
            for (int i = 0, length = ButtonTag.Length; i < length; i++)
            {
                ButtonTag[i].gameObject.GetComponent<DialogButton>().SetActive(false);
            }
        }



    }

    public void privacyPolicy_OnClickListener(GameObject sender)
    {
        PlayButtonSound();
        Application.OpenURL("http://studio.example/privacy-policy/");
    }

    /// <summary>
    /// Hides the locked dialog and turns every "Button"-tagged object back on, undoing the locked
    /// branch of the mission handler.
    /// </summary>
    public void lockedMissionOkButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();
        GameObject[] ButtonTag = GameObject.FindGameObjectsWithTag("Button");
        int length = ButtonTag.Length;
        lockedMissionDialog.SetActive(false);
        for (int i = 0; i < length; i++)
        {
            ButtonTag[i].gameObject.GetComponent<DialogButton>().SetActive(true);
        }

    }

    public void likeItButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();
        // -1 matches neither 1 nor 2, so Start will neither show nor reset the dialog again.
        PlayerPrefs.SetInt("rateus", -1);
        PlayerPrefs.Save();
        ratingDialog.SetActive(false);
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
        }
        PlayButtonSound();
        EnableButtons(true);
    }

    public void PolicyButtonClicked()
    {
        Application.OpenURL ("http://studio.example/privacy-policy/");
    }

    /// <summary>
    /// Opens the store page only on Android. Other platforms just hear the click.
    /// </summary>
    public void RateusButton_OnClickListener(GameObject sender)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            PlayButtonSound();
            Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
        }
        else
        {
            PlayButtonSound();
        }
    }

    public void notNowButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();
        ratingDialog.SetActive(false);
        EnableButtons(true);
        // Writing 0 means the dialog returns only if "rateus" is set to 1 again.
        PlayerPrefs.SetInt("rateus", 0);
        PlayerPrefs.Save();


    }
    /// <summary>
    /// Behaves exactly like "not now": hides the dialog, restores the buttons and resets "rateus"
    /// to 0.
    /// </summary>
    public void bugButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();
        ratingDialog.SetActive(false);
        EnableButtons(true);
        PlayerPrefs.SetInt("rateus", 0);
        PlayerPrefs.Save();


    }

    /// <summary>
    /// Looks up all seven buttons by name on each call, so every one of them must be active and
    /// present when it runs.
    /// </summary>
    public void EnableButtons(bool val)
    {
        GameObject.Find("PlayButton").GetComponent<DialogButton>().SetActive(val);
        GameObject.Find("MoreButton").GetComponent<DialogButton>().SetActive(val);
        GameObject.Find("RateUsButton").GetComponent<DialogButton>().SetActive(val);
        GameObject.Find("StoreButton").GetComponent<DialogButton>().SetActive(val);
        GameObject.Find("FBlike").GetComponent<DialogButton>().SetActive(val);
        GameObject.Find("GCLogin").GetComponent<DialogButton>().SetActive(val);
        GameObject.Find("Achivements").GetComponent<DialogButton>().SetActive(val);
    }

    // Update is called once per frame
    void Update()
    {
        // The Android back key closes an open rating dialog as "not now". Otherwise it calls
        // ConsoliPELDERIXUtills.showExitAd. It does nothing when ratingDialog is null or this
        // object is inactive.
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android && gameObject.activeSelf)
        {
            if (ratingDialog != null)
            {
                if (ratingDialog.activeSelf)
                {
                    notNowButton_OnClickListener(ratingDialog);
                }
                else
                {
                    ConsoliPELDERIXUtills.showExitAd();
                }
            }
        }
    }

    void playButton_OnClickListener(GameObject obj)
    {
        PlayButtonSound();
        // Passes the main menu scene from SceneSwitcher to the level selection loader.
        sceneSwitcher.LoadLevelSelectionScene(sceneSwitcher.GetMainMenuScene());
    }
    void GameStartButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();

        // Stores the chosen level as "Level" plus index, for example "Level1", before loading the
        // weapon selection scene by name.
        PlayerPrefs.SetString("selectedLevel", "Level" + index);
        PlayerPrefs.Save();
        Application.LoadLevel("WeaponSelectionScene");
    }

    void storeButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();
        // Opens the weapon selection scene through SceneSwitcher, passing the main menu scene, the
        // same way the play button does.
        sceneSwitcher.LoadWeaponSelectionScene(sceneSwitcher.GetMainMenuScene());
    }

    void fblikeButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();

        Application.OpenURL("https://www.facebook.com/ExampleStudio");
    }

    void moreButton_OnClickListener(GameObject obj)
    {
        PlayButtonSound();

        Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
    }

    void feedbackButton_OnClickListener(GameObject obj)
    {
        PlayButtonSound();
        // Passes a fixed title string to ConsoliPELDERIXUtills.SendEmail.
        ConsoliPELDERIXUtills.SendEmail("Jungle Animal Hunting - Sniper V1.9");
    }

    private void PlayButtonSound()
    {
        // PlayOneShot lets quick repeated taps overlap instead of cutting each other off.
        audio_button.PlayOneShot(sound_buttonClick);
    }

}
