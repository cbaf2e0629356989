using UnityEngine;

/// <summary>
/// The menu screens are root objects of one scene; switching deactivates the screen being left,
/// activates the target and remembers the left screen's name.
/// </summary>
public class SceneSwitcher : MonoBehaviour {
	public GameObject mainMenuScene;
	public GameObject levelSelectionScene;
	public GameObject weaponSelectionScene;
	public GameObject moreScene;
	public string prevSceneName;

	public GameObject GetMainMenuScene() { return mainMenuScene; }
	public GameObject GetWeaponSelectionScene() { return weaponSelectionScene; }
	public GameObject GetMoreScene() { return moreScene; }

	public void LoadMainMenuScene(GameObject current) { Switch(current, mainMenuScene); }
	public void LoadLevelSelectionScene(GameObject current) { Switch(current, levelSelectionScene); }
	public void LoadWeaponSelectionScene(GameObject current) { Switch(current, weaponSelectionScene); }
	public void LoadMoreScene(GameObject current) { Switch(current, moreScene); }

	void Switch(GameObject current, GameObject target) {
		current.SetActive(false);
		target.SetActive(true);
		prevSceneName = current.name;
	}
}
