/*
 * Runs the weapon selection screen: a row of guns that slides sideways, a price and lock display
 * for each weapon, buying with saved cash or an in-app unlock-all, a rewarded-ad cash bonus, and
 * the hand-off to the next scene. Awake finds the scene objects by name, subscribes the button
 * events and reads saved cash and unlock flags. Ownership is stored per weapon in PlayerPrefs keys
 * "weapon" plus the position. The field index tracks the shown weapon and is shared by the slide,
 * price and purchase handlers. isMovingGun blocks a new slide until the iTween oncomplete callback
 * clears it.
 */
using UnityEngine;
using StoreKit;
using UnityEngine.SocialPlatforms;

public class WeaponSelectionScript : MonoBehaviour,IGSSInAppPurchases  {
	public enum WeaponType
	{
		Rifle = 0,
		Dragonov = 1,
		MK11 = 2,
		Hawk = 3,
		Mini = 4
		
	}

	/// <summary>
	/// Only its Length is read, as the wrap-around bound in nextButton_OnClickListener. The other
	/// handlers index weaponsArray, priceArray and the stat arrays by position.
	/// </summary>
	WeaponType[] weapons = new WeaponType[]{WeaponType.Rifle,WeaponType.Dragonov,WeaponType.Hawk,WeaponType.MK11,WeaponType.Mini};
	AudioClip buttonClick;


	GameObject selectButton;
	GameObject selectedButton;
	GameObject backButton;
	GameObject watchAdsButton;
	public GameObject[] weaponsArray;

	Camera cam;
	public AudioClip music_background;
	public GameObject[] weaponsLabelButtons;
	public GameObject[] powerBarsArray;
	int index;
	/// <summary>
	/// These are parallel arrays indexed by index or lastSelectedIndex. They hold the cash price
	/// and the points and kill power that are copied into GameConstants on Play.
	/// </summary>
	int[] priceArray = new int[]{950,15000,65000,100000,200000}; 
	int[] weaponPointsArray = new int[]{2,2,2,3,3};
	int[] weaponKillPowerArray = new int[]{13,13,10,10,10};
	int unlockedIndex;
	int limit;
	int lastSelectedIndex;

	AudioClip sound_buttonClick;
	AudioSource audio_button;
	GameObject GunPassButton;
	GameObject UnlockAllButton;
	GameObject LOCKED;
	GameObject BuyButton;
	GameObject GunPassBuyButton;
	GameObject RestoreButton;
	GameObject okButton;
	GameObject getCashButton;
	GameObject notEnoughCoinsDialog;
	GameObject obj_Buy;
	GameObject obj_Cost;
	TextMesh text_Cost;
	TextMesh text_total_cash;
	TextMesh text_rank;

	bool isUnlockAll;
	int totalCash;
	int totalRank;
	/// <summary>
	/// Set to index on each slide. After a cash purchase it is saved as selectedWeapon.
	/// </summary>
	int lockedWeaponNum;
	public GameObject buttonHover;
	SceneSwitcher sceneSwitcher;
	public GameObject canvas;


	public DialogButton leftNavButton;
	public DialogButton rightNavButton;
	public GameObject allGuns;
	bool isMovingGun = false;

	public GameObject gunNames;
	void Awake(){
		// Each completed rewarded video fires incentivizeUsers, which credits cash.
		ConsoliAds.onRewardedVideoAdCompletedEvent += incentivizeUsers;
		notEnoughCoinsDialog = GameObject.Find("NotEnoughCoinsDialog");


		sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();

		// Weapon 0 is marked owned on every visit, so the first gun never needs buying and its
		// price is never shown by checkSelectedWeapon.
		PlayerPrefs.SetInt("weapon0",1);
		// Starts true and is cleared by the loop below if any weapon key reads 0. It ends true
		// only when every weapon position is owned.
		isUnlockAll = true;


		if(PlayerPrefs.GetInt("unlock_all") == 1) {
			isUnlockAll = true;
		}

		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(true);
		obj_Buy = GameObject.Find("text_Buy");
		obj_Cost = GameObject.Find("text_Cost");
		text_Cost = obj_Cost.GetComponent<TextMesh>();
		text_total_cash = GameObject.Find("text_total_cash").GetComponent<TextMesh>();
		text_rank = GameObject.Find("text_total_rank").GetComponent<TextMesh>();

		totalCash = PlayerPrefs.GetInt("totalcash");
		text_total_cash.text = totalCash.ToString("n0");

		totalRank = PlayerPrefs.GetInt("rank");
		// The rank label shows the unlocked-level count, which defaults to 1, rather than the rank
		// read just above.
		text_rank .text = PlayerPrefs.GetInt("unlockedlevels",1)+"";

		for(var i = 0 ; i < weaponsArray.Length;i++)
		{
			if(PlayerPrefs.GetInt("weapon" + i)  == 0)
			{
				isUnlockAll = false;
			}
		}

		powerBarsArray[0].SetActive(true);

		limit = weaponsArray.Length;

		cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();

		backButton = GameObject.Find("BackButton");

		GameObject MoreCashButtonObject = GameObject.Find("MoreCashButton");
		MoreCashButtonObject.GetComponent<DialogButton>().TouchDown_Click_Event += MoreCashButton_OnClickListener;

		watchAdsButton = GameObject.Find("WatchVideoAdButton");
		watchAdsButton .GetComponent<DialogButton>().TouchDown_Click_Event += WatchAdButton_OnClickListener;
		watchAdsButton.SetActive (true);

		obj_Cost.SetActive(false);

		UnlockAllButton = GameObject.Find("UnlockAll");

		GunPassButton = GameObject.Find("GunPassButton");


		iTween.PunchScale(GunPassButton, iTween.Hash("x", GunPassButton.transform.localScale.x + 1f, "y", GunPassButton.transform.localScale.y + 1f, "time", 0.9f));
		
		LOCKED = GameObject.Find("Locked");



		// GameObject.Find only returns active objects, so these are looked up first and hidden
		// afterwards. Later code reaches them through the stored fields.
		LOCKED.SetActive(false);
		UnlockAllButton.SetActive(false);

		if(isUnlockAll)
		{
			GunPassButton.SetActive(false);
		}


		BuyButton = GameObject.Find("BuyButton");
		BuyButton.GetComponent<DialogButton>().TouchDown_Click_Event += WeaponUnlockButton_OnClick;
		RestoreButton = GameObject.Find("RestoreButton");
		RestoreButton.SetActive(false);
		
		GunPassBuyButton = GameObject.Find("GunpassBuyButton");
		GunPassBuyButton.SetActive(false);
		GunPassBuyButton.GetComponent<DialogButton>().TouchDown_Click_Event += BuyAllWeapons_OnClick;

		GunPassButton.GetComponent<DialogButton>().TouchDown_Click_Event += BuyAllWeapons_OnClick;

		okButton = GameObject.Find("CashOkButton");
		okButton.GetComponent<DialogButton>().TouchDown_Click_Event += OkButton_OnClick;

		getCashButton = GameObject.Find("GetCashButton");
		getCashButton.GetComponent<DialogButton>().TouchDown_Click_Event += MoreCashButton_OnClickListener;

		backButton.GetComponent<DialogButton>().TouchDown_Click_Event += backButton_OnClickListener;


		sound_buttonClick = (AudioClip)Resources.Load ("Sound/Button Click2",typeof(AudioClip));
		// Clicks play through this added AudioSource. PlayButtonSound uses PlayOneShot, so quick
		// repeated clicks overlap instead of restarting.
		audio_button = gameObject.AddComponent<AudioSource> ();
		audio_button.clip = sound_buttonClick;
		audio_button.playOnAwake = false;
		audio_button.Stop ();
		audio_button.loop = false;
		audio_button.volume = 1f;
		audio_button.rolloffMode = AudioRolloffMode.Linear;

		BuyButton.SetActive(false);
		GunPassBuyButton.SetActive(false);
		LOCKED.SetActive(false);
		PlayerPrefs.Save();

		leftNavButton.TouchDown_Click_Event += LeftNavButton_OnClick;
		rightNavButton.TouchDown_Click_Event += RightNavButton_OnClick;
		// The row starts at position 0. There, only the left arrow, which advances index, is
		// shown.
		rightNavButton.gameObject.SetActive (false);

		if(isUnlockAll)
		{
			obj_Buy.SetActive (false);
			GunPassButton.SetActive(false);
		}
		notEnoughCoinsDialog.SetActive (false);
	}

	void OnEnable(){
		// -1 means no recommended weapon, so the saved selection is shown. Any other value leaves
		// positioning to showRecommendedGun.
		if (GameConstants.recommendedWeapon == -1) {
			showSelectedGun (PlayerPrefs.GetInt ("selectedWeapon"));
		}
	}

	public void showRecommendedGun(int gunNum){
		showSelectedGun (gunNum);
	}



	public void GunPassButton_OnClickListener(GameObject sender)
	{
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(false);

		UnlockAllButton.SetActive(true);
		PlayButtonSound();

		obj_Cost.gameObject.SetActive(false);
		obj_Buy.gameObject.SetActive(true);
		LOCKED.gameObject.SetActive(false);
	
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ConsoliAds.Instance.LogScreen("Gun Pass Button Click ");
		
		}
		BuyButton.gameObject.SetActive(false);


	}

	//Gun pass purchase
	public void BuyAllWeapons_OnClick(GameObject sender)
	{
		Debug.Log("Buy All Weapons ");
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ConsoliAds.Instance.LogScreen("Buy All Weapon Click ");
			
		}
		PlayButtonSound();


		// The product id is the package name plus ".unlock_all". This object is passed as the
		// listener that receives the purchase result.
		GSSInAppPurchases.PurchaseItem(AdNetworkID_Android.PACKAGE_NAME+".unlock_all",this);

	}



	/// <summary>
	/// Marks every weapon key owned and sets unlock_all, saving before the UI is updated. It then
	/// hides all buy and lock elements and re-enables the buttons that RestorButton_OnClick
	/// disabled.
	/// </summary>
	public void PurchaseSuccessful(string productId)
	{
		isUnlockAll = true;
		for(var i = 0 ; i < weaponsArray.Length;i++)
		{
			PlayerPrefs.SetInt("weapon" + i,1);
		
		}
		PlayerPrefs.SetInt ("unlock_all",1);
		PlayerPrefs.Save ();
		if(LOCKED) {
			LOCKED.SetActive(false);
		}
		GunPassButton.SetActive(false);
		UnlockAllButton.SetActive(false);
		BuyButton.SetActive(false);
		obj_Cost.SetActive (false);
		obj_Buy.SetActive (false);


		ConsoliAds.Instance.LogScreen("WeaponSelection Inapp purchased "+productId);

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ConsoliAds.Instance.LogScreen("Unlock All Purchase");
			
		}

		enableButtons(true);
	}

	public void StoreFailPurchaseEventListener()
	{
		enableButtons(true);
	}


	public void ShowInsufficientPointDialog(){
		notEnoughCoinsDialog.SetActive (true);
	}


	public void RestorButton_OnClick(GameObject sender)
	{
	
	
	
		PlayButtonSound();

		// The buttons stay disabled until PurchaseSuccessful or StoreFailPurchaseEventListener
		// calls enableButtons(true).
		enableButtons(false);

	}

	public void WeaponUnlockButton_OnClick(GameObject sender)
	{
		obj_Cost.gameObject.SetActive(true);
		ConsoliAds.Instance.LogScreen("WeaponSelection Weapon Unlocked clicked");

		// When cash is short nothing is deducted or unlocked; the not-enough-coins dialog opens.
		if(totalCash < priceArray[index])
		{
			ShowInsufficientPointDialog();
		}else{


			// Example: with 20,000 cash, buying position 1 for 15,000 leaves 5,000. That total is
			// saved together with weapon1 = 1.
			totalCash = totalCash - priceArray[index];
			if(totalCash < 0)
			{
				totalCash = 0;
			}
			LOCKED.SetActive(false);
			
			BuyButton.SetActive(false);
			obj_Cost.SetActive(false);
		
			
			PlayerPrefs.SetInt("totalcash",totalCash);
			PlayerPrefs.SetInt("weapon" + index,1);
			PlayerPrefs.Save();
			GameConstants.totalCash = PlayerPrefs.GetInt("totalcash",0);
			text_total_cash.text = totalCash.ToString("n0");


			// Rescans every weapon key so that the gun pass offer hides once the last weapon has
			// been bought with cash.
			bool isAllUnlocked = true;
			for(var i = 0 ; i < weaponsArray.Length;i++)
			{
				if(PlayerPrefs.GetInt("weapon" + i)  == 0)
				{
					isAllUnlocked = false;
				}
			}

			if(isAllUnlocked) {
				GunPassButton.SetActive(false);
				obj_Buy.SetActive(false);
			}

			text_Cost.text = "0";
			// lockedWeaponNum holds the index from the last WeaponSelectionButton_OnClick, so the
			// gun just shown becomes the saved selection.
			lastSelectedIndex = lockedWeaponNum;
			PlayerPrefs.SetInt("selectedWeapon",lastSelectedIndex);
			
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				ConsoliAds.Instance.LogScreen("Weapon Unlocked "+weaponsArray[index].name);
				
			}
			audio.Play ();
		}
	}


	public void OkButton_OnClick(GameObject sender)
	{
		notEnoughCoinsDialog.SetActive(false);
		PlayButtonSound();
	
	}

	void showSelectedGun(int gunNum){
	
		// If a slide is running, or the target is gun 0 (the row's starting position), only the
		// power bars for position 1 are refreshed.
		if (isMovingGun || gunNum == 0) {
			gameObject.GetComponent<BarScaleScript>().showPowers (1);
			return;
		}


		isMovingGun = true;
		// index is set one below the target because WeaponSelectionButton_OnClick(1) then adds 1.
		// Example: for gunNum 3, index goes to 2 and then 3, and the row moves -48 units, 16 per
		// gun.
		index = gunNum-1;
		gunNames.transform.GetChild (0).gameObject.SetActive (false);
		weaponsLabelButtons[0].transform.GetChild(0).gameObject.SetActive(false);
		rightNavButton.gameObject.SetActive (true);
		WeaponSelectionButton_OnClick (1);

		// updateGunMovingFlag runs by name on this GameObject when the tween ends, which allows
		// the next slide.
		iTween.MoveBy (allGuns, iTween.Hash ("x", -16.0f* gunNum, "time", 0.6f, "islocal", true, "oncomplete", "updateGunMovingFlag", "oncompletetarget", this.gameObject)); 
	

	



	}

	void LeftNavButton_OnClick(GameObject sender){
		if (isMovingGun) {
			return;
		}


		isMovingGun = true;

		WeaponSelectionButton_OnClick (1);

		// Each arrow moves the row 16 local units. The left arrow shifts the guns left and
		// advances index by one.
		iTween.MoveBy(allGuns, iTween.Hash("x", -16.0f, "time", 0.6f, "islocal", true,"oncomplete","updateGunMovingFlag","oncompletetarget",this.gameObject )); 
		
	}
	
	void RightNavButton_OnClick(GameObject sender){
		if (isMovingGun) {
			return;
		}


		isMovingGun = true;

		WeaponSelectionButton_OnClick (-1);
	
		iTween.MoveBy(allGuns, iTween.Hash("x", 16.0f, "time", 0.6f, "islocal", true,"oncomplete","updateGunMovingFlag","oncompletetarget",this.gameObject) ); 
		
	}

	void updateGunMovingFlag(){
		isMovingGun = false;
	}
	
	/// <summary>
	/// gunNum is a step of +1 or -1, not a gun number. The method hides the current name and label
	/// highlight, moves index by the step and shows the new ones. When the weapon key reads 1, it
	/// also hides buy, cost and lock.
	/// </summary>
	public void WeaponSelectionButton_OnClick(int gunNum)
	{
		BuyButton.SetActive(true);
		obj_Cost.SetActive (true);

		if(GunPassBuyButton){
			GunPassBuyButton.SetActive (false);
		}

		gunNames.transform.GetChild (index).gameObject.SetActive (false);
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(false);
		if(index == 0)
		{
			leftNavButton.gameObject.SetActive(true);
		}
		index = index + gunNum;

		// Passes index + 1, the same numbering that showSelectedGun uses when it calls
		// showPowers(1) for position 0.
		gameObject.GetComponent<BarScaleScript> ().showPowers (index + 1);

		gunNames.transform.GetChild (index).gameObject.SetActive (true);

		lockedWeaponNum = index;
		// An owned weapon becomes lastSelectedIndex, and its name is stored under "Selected Gun".
		// A locked weapon keeps Buy and the cost visible.
		if(PlayerPrefs.GetInt("weapon" + index) == 1) {

			BuyButton.SetActive(false);
			obj_Cost.SetActive(false);
			LOCKED.SetActive(false);
			lastSelectedIndex = index;
			PlayerPrefs.SetString("Selected Gun",weaponsArray[index].name);
		}
		weaponsArray[index].transform.localEulerAngles = Vector3.zero;
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(true);

		// Hides the arrow at each end of the row so the step stays within the five positions.
		// Example: at 0 the right arrow, which subtracts, is hidden, and at 4 the left arrow is
		// hidden.
		if(index == 0){
			rightNavButton.gameObject.SetActive(false);

		
		}else if(index == 3){
			leftNavButton.gameObject.SetActive(true);

		}else if(index == 1){
			rightNavButton.gameObject.SetActive(true);
		
		}else if(index == 4){
			leftNavButton.gameObject.SetActive(false);

		}
		
		PlayButtonSound();

		checkSelectedWeapon();
	}
	
	public void selectButton_OnClickListener()
	{

		selectedButton.SetActive(true);
		selectButton.SetActive(false);
		// Records the shown weapon as the one Play will use.
		lastSelectedIndex = index;
		PlayButtonSound();
		PlayerPrefs.SetInt("selectedWeapon",lastSelectedIndex);
		PlayerPrefs.Save();
		
	}
	public void playButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();

		// Play uses lastSelectedIndex, not index, so browsing to a locked gun still plays with the
		// last owned or chosen one.
		GameConstants.SelectedWeaponName = weaponsArray[lastSelectedIndex].name;
		GameConstants.SelectedWeaponPoints = weaponPointsArray[lastSelectedIndex];
		GameConstants.SelectedWeaponKillPower = weaponKillPowerArray[lastSelectedIndex];


		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ConsoliAds.Instance.LogScreen("Played with "+GameConstants.SelectedWeaponName);
			
		}

		Debug.Log("Selected " +GameConstants.SelectedWeaponName);

		// Returns to level selection if that was the previous scene. Otherwise it shows an ad and
		// goes to the main menu. Both paths pass the current scene to the switcher.
		if(sceneSwitcher.prevSceneName == "LevelSelectionGUI")
		{
			sceneSwitcher.LoadLevelSelectionScene(sceneSwitcher.GetWeaponSelectionScene());
		}
		else
		{
			ConsoliGSSUtills.showAd(1);
			sceneSwitcher.LoadMainMenuScene(sceneSwitcher.GetWeaponSelectionScene());
		}

		//Need to reset the scene used 
		resetScene ();

		
	}


	void resetScene(){
		gunNames.transform.GetChild (index).gameObject.SetActive (false);
		gunNames.transform.GetChild (0).gameObject.SetActive (true);
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(false);
		weaponsLabelButtons[0].transform.GetChild(0).gameObject.SetActive(true);
		BuyButton.SetActive (false);
		obj_Cost.SetActive (false);
		LOCKED.SetActive (false);
		rightNavButton.gameObject.SetActive (false);
		leftNavButton.gameObject.SetActive(true);

		index = 0;

		// Restores the row's starting local x so that the next visit begins at position 0.
		allGuns.transform.localPosition = new Vector3 (-0.81f, allGuns.transform.localPosition.y, allGuns.transform.localPosition.z);
	}

	
	public void MoreCashButton_OnClickListener(GameObject sender)
	{
		if (notEnoughCoinsDialog.activeSelf) {
			notEnoughCoinsDialog.SetActive (false);
		}


		resetScene ();
		PlayButtonSound();
		sceneSwitcher.LoadMoreScene(sceneSwitcher.GetWeaponSelectionScene());
	}

	public void backButton_OnClickListener(GameObject sender)
	{
		// Back also commits the currently selected weapon and leaves the screen the same way Play
		// does, which plays the click and shows the ad on the way to the main menu.
		bool toLevelSelection = sceneSwitcher.prevSceneName == "LevelSelectionGUI";
		// The previous scene name is read before playButton_OnClickListener starts the scene load,
		// so the extra ad depends on the scene as it stood before the call.
		playButton_OnClickListener(null);
		if(toLevelSelection) {
			ConsoliGSSUtills.showAd (1);
		}
		
	}

	public void WatchAdButton_OnClickListener(GameObject sender)
	{
		
		ConsoliAds.Instance.LogScreen("WatchVideo");
		
		ConsoliGSSUtills.showAd(4);
	}

	void Update () {
		
		// The Android back key closes the coins dialog if it is open. Otherwise it acts as the
		// back button.
		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			
			if (notEnoughCoinsDialog.activeSelf) {
				OkButton_OnClick(null);
			} else {
				backButton_OnClickListener (null);
			}
			
		
		}
		
	}
	
	public void nextButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();

		weaponsArray[index].SetActive(false);
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(false);
		index = index + 1;
		// Wraps past the last entry to 0. previousButton_OnClickListener wraps below 0 to the last
		// entry.
		if(index >= weapons.Length)
		{
			index = 0;
		}
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(true);
		weaponsArray[index].SetActive(true);
		checkSelectedWeapon();
	}
	public void previousButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();

		weaponsArray[index].SetActive(false);
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(false);
		index = index - 1;
		if(index < 0)
		{
			index = weaponsArray.Length - 1;
		}
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(true);
		weaponsArray[index].SetActive(true);
		checkSelectedWeapon();
	}

	void enableButtons(bool flag){
		for (int i = 0; i<weaponsLabelButtons.Length; i++) {
			weaponsLabelButtons[i].GetComponent<DialogButton> ().SetActive (flag);
		}
		backButton.GetComponent<DialogButton> ().SetActive (flag);
		GunPassButton.GetComponent<DialogButton> ().SetActive (flag);
		BuyButton.GetComponent<DialogButton> ().SetActive (flag);
		GunPassBuyButton.GetComponent<DialogButton> ().SetActive (flag);
		RestoreButton.GetComponent<DialogButton> ().SetActive (flag);
	}

	public void checkedLockedStatus()
	{
		if(LOCKED)
		{
			LOCKED.SetActive(false);
			// The default of 0 means that a weapon key never written counts as locked.
			if(PlayerPrefs.GetInt("weapon" + index,0) == 0)
			{
				LOCKED.SetActive(true);
			}
		}
	}
	

	public void checkSelectedWeapon()
	{
		// A locked weapon shows its price. An owned weapon shows 0 and is written as
		// selectedWeapon.
		if(PlayerPrefs.GetInt("weapon" + index) == 0)
		{
			text_Cost.text = priceArray[index].ToString("n0");
		
		}else
		{
				text_Cost.text = "0";
				PlayerPrefs.SetInt("selectedWeapon",index);
		}
		checkedLockedStatus();
		UnlockAllButton.SetActive(false);
	}

	// Incentivize usersafter watching rewarded video.
	public void incentivizeUsers()
	{
		// Adds 1000 to the saved total rather than to the field, then writes the sum back and
		// updates the label.
		totalCash =  PlayerPrefs.GetInt("totalcash",0)+1000; 
		PlayerPrefs.SetInt("totalcash",totalCash);
		text_total_cash.text = totalCash.ToString("n0");
	}


	public void weaponUnlockedAfterPurchase(){

		LOCKED.SetActive(false);
		BuyButton.SetActive(false);
		GunPassButton.SetActive(false);
		GunPassBuyButton.SetActive(false);
		obj_Buy.SetActive (false);
		obj_Cost.SetActive (false);
		// Places the restore button where the gun pass button stood.
		RestoreButton.transform.position = GunPassButton.transform.position;
	}


	void PlayButtonSound()
	{
		audio_button.PlayOneShot (sound_buttonClick);
	}

	public void PurchaseCanceled (string id) {
	}
}
