/*
 * Draws a background and a button texture each GUI pass, with sizes and the 80 offset passed
 * through Utils.getX and getY.
 */
using UnityEngine;

public class Demo : MonoBehaviour {
	public Texture2D background;
	public Texture2D button;
	
	void Start () {
	
	}

	void OnGUI () {
		GUI.DrawTexture(new Rect(0f,0f,Utils.getX(background.width),Utils.getY(background.height)),background);
		GUI.DrawTexture(new Rect(Utils.getX(80.0f),0,Utils.getX(button.width),Utils.getY(button.height)),button);
	}
}
