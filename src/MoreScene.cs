/*
 * Runs the cash shop screen. On start it shows stored cash and unlocked levels and hooks the back
 * button and every child of offerButtons to click handlers. An offer click asks GSSInAppPurchases
 * for a product id built from the button's Tagging and passes this object as the listener, so the
 * store reports back through PurchaseSuccessful, StoreFailPurchaseEventListener or
 * PurchaseCanceled. A success adds that offer's cash to PlayerPrefs and refreshes the display. The
 * back button, or Escape on Android, plays a click and loads the weapon selection scene.
 */
using UnityEngine;

public class MoreScene : MonoBehaviour , IGSSInAppPurchases {
	
	AudioClip buttonClick;
	GameObject backButton;
	Camera cam;
	public  AudioClip music_background;
	private int[] offersArray = new int[] { 950,4500, 14500, 29000, 49000};
	
	public GameObject offerButtons;
	private int index;
	private AudioClip sound_buttonClick;
	private AudioSource audio_button;
	private TextMesh text_total_cash;
	private TextMesh text_rank;
	private int totalCash;
	private int totalRank;
	
	private SceneSwitcher sceneSwitcher;

	void Awake() {
		// Found in Awake so the fields are set before Start uses them.
		text_total_cash = GameObject.Find("text_total_cash").GetComponent<TextMesh>();
		text_rank = GameObject.Find("text_total_rank").GetComponent<TextMesh>();
	}
	// Use this for initialization
	void Start () {
		sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();

		text_total_cash.gameObject.SetActive(true);
		text_rank.gameObject.SetActive(true);

		// GetInt returns 0 when the key has never been saved.
		totalCash = PlayerPrefs.GetInt("totalcash");
		// "n0" prints a whole number with group separators, e.g. 15000 as "15,000" under an
		// English culture.
		text_total_cash.text = totalCash.ToString("n0");
		totalRank = PlayerPrefs.GetInt("rank");
		// The rank label shows the unlocked level count, defaulting to 1, not totalRank.
		text_rank.text = PlayerPrefs.GetInt("unlockedlevels", 1).ToString("n0");
		
		cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		
		
		backButton = GameObject.Find("Back Btn");
		backButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(backButton_OnClickListener);
		
		sound_buttonClick = (AudioClip)Resources.Load("Sound/Button Click2", typeof(AudioClip));
		audio_button = transform.gameObject.AddComponent<AudioSource> ();
		audio_button.clip = sound_buttonClick;
		audio_button.playOnAwake = false;
		audio_button.Stop ();
		audio_button.loop = false;
		audio_button.volume = 1.0f;
		audio_button.rolloffMode = AudioRolloffMode.Linear;
	
	// Each child of offerButtons must carry a DialogButton, or GetComponent returns null and the
	// subscription throws.
	for(int i=0;i<offerButtons.transform.childCount;i++)
	{
		GameObject offerButtons_child = offerButtons.transform.GetChild(i).gameObject;
		offerButtons_child.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(offerButton_OnClick);
	}

		
	}
	
	
	public void offerButton_OnClick(GameObject sender)
	{
		// Tagging picks the offer, e.g. Tagging 2 gives the product id PACKAGE_NAME + ".offer2".
		int i = sender.GetComponent<DialogButton>().Tagging;
		
		GSSInAppPurchases.PurchaseItem(AdNetworkID_Android.PACKAGE_NAME+".offer" + i, this);		
	}
	
	public void PurchaseSuccessful(string productId)
	{
		string packageName =  AdNetworkID_Android.PACKAGE_NAME;
		// Offers 1 to 4 add 15000, 50000, 90000 and 180000 cash; any other id adds nothing but
		// still refreshes the display and clears the flag.
		if(productId.Equals(packageName+".offer1"))
		{
			PlayerPrefs.SetInt("totalcash",PlayerPrefs.GetInt("totalcash",0) + 15000);
		}
		else if(productId.Equals(packageName+".offer2"))
		{
			PlayerPrefs.SetInt("totalcash",PlayerPrefs.GetInt("totalcash",0) + 50000);
		}
		else if(productId.Equals(packageName+".offer3"))
		{
			PlayerPrefs.SetInt("totalcash",PlayerPrefs.GetInt("totalcash",0) + 90000);
		}
		else if(productId.Equals(packageName+".offer4"))
		{
			PlayerPrefs.SetInt("totalcash",PlayerPrefs.GetInt("totalcash",0) + 180000);
		}	
		
			
		totalCash = PlayerPrefs.GetInt("totalcash");
		text_total_cash.text = totalCash.ToString("n0");		
		

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ConsoliAds.Instance.LogScreen(productId + "  purchased");
		}

		// Clears the purchasing flag on success; failure clears it too, while PurchaseCanceled
		// leaves it unchanged.
		GameConstants.purchasingWeapon = false;
	}
	
	public void StoreFailPurchaseEventListener()
	{
		GameConstants.purchasingWeapon = false;
	}
	
	public void backButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		sceneSwitcher.LoadWeaponSelectionScene(sceneSwitcher.GetMoreScene());
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				// Passing null is fine because the handler never reads sender.
				backButton_OnClickListener(null);
			}
		}
	}
	
	void PlayButtonSound()
	{
		audio_button.PlayOneShot(sound_buttonClick);
	}
	
	public void PurchaseCanceled(string id)
	{
		
	}
}
