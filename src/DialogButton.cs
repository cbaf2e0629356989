/*
 * Turns a sprite into a touch button picked by raycasts from a camera, by default the one tagged
 * HUDCamera. A press on its own collider swaps to the second sprite and tweens the scale down by
 * offsetX and offsetY. Release restores both and raises TouchDown_Click_Event only if the ray
 * still hits the pressed object, so dragging off cancels the click. Start first fits scale and x
 * position to the screen aspect, then records that scale as the rest size. SetActive stops all
 * input handling, while SetDisable only suppresses the sprite and scale feedback; the click is
 * still raised.
 */
using UnityEngine;
using System;

public class DialogButton : MonoBehaviour {

    public Sprite texture1, texture2; 
	private bool isTouchDown;
    public bool hasTexture;
    private bool disabled;
    private SpriteRenderer render;
    public Camera cam;
	private Transform selected;
    
    private bool isActive = true;

    public event System.Action<GameObject> TouchDown_Click_Event;

    public float offsetX = 0.5f;
    public float offsetY = 0.5f;
	float px;
	float py;
    public bool MultiresPosition = true;
    public bool MultiresScale = true;
    public int DefaultScreenHeight = 640;
    public int DefaultScreenWidth = 960;
    public int Tagging;

    void Start() {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(cam == null) {
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		}
        if (MultiresScale && MultiresPosition)
            makeMultiresolution(true, true);
        else if (MultiresPosition)
            makeMultiresolution(false, true);
        else if (MultiresScale)
            makeMultiresolution(true, false);

        // Captured after the resize so release tweens return to the fitted scale, not the authored
        // one.
        px = transform.localScale.x;
        py = transform.localScale.y;
		
		render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().renderer;
    }
    public void SetActive(bool s) { isActive = s; }
    public bool GetActive() { return isActive; }
    public void SetDisable(bool s) { disabled = s; }
    public bool isDisabled() { return disabled; }
    public void Normal() { if (hasTexture) render.sprite = texture1; }
    public void Selected() { if (hasTexture) render.sprite = texture2; }

    void Update() {
        if (isActive) {
          	Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Input.GetMouseButtonDown(0)) {
                if (Physics.Raycast(ray, out hit, 100f)) {
                    // Only a hit on this button's own collider within 100 units starts a press.
                    if (hit.collider.transform == transform) {
                        selected = transform;
                        isTouchDown = true;
                        if (!disabled) {
                            if (hasTexture)
                                render.sprite = texture2;
							
							iTween.ScaleTo(transform.gameObject,iTween.Hash("x", px - offsetX, "y", py - offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
                            
                        }

                    }
                }
            }
            // While the pointer stays on the pressed button the shrink tween is reissued every
            // frame; moving off does nothing until release.
            if (Input.GetMouseButton(0) && selected  != null && !disabled) {
                if (Physics.Raycast(ray, out hit, 100f) && selected == hit.collider.transform) {
                    if (isTouchDown) {
                        if (hasTexture)
                            render.sprite = texture2;
						
						iTween.ScaleTo(transform.gameObject,iTween.Hash("x", px - offsetX, "y", py - offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
                        
                    } else {
						iTween.ScaleTo(transform.gameObject,iTween.Hash("x", px, "y", py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
                    }
                }
            } else if (Input.GetMouseButtonUp(0) && selected != null) {
                if (isTouchDown) {
                    isTouchDown = false;
                    if (!disabled) {
						
						iTween.ScaleTo(transform.gameObject,iTween.Hash("x", px, "y", py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
                        if (hasTexture)
                            render.sprite = texture1;
                    }
                }

				// selected is cleared whether or not the click fires, so the next press starts
				// fresh.
				if(Physics.Raycast(ray,out hit, 100f)) {
					if (TouchDown_Click_Event != null && selected == hit.collider.transform )
                    	TouchDown_Click_Event(transform.gameObject);
				}
				selected = null;
            }
        }
    }

    /// <summary>
    /// Centres a GUI rectangle on the button's screen position; y is flipped because screen
    /// coordinates grow upward and GUI coordinates grow downward.
    /// </summary>
    private Rect createRect() {
        return new Rect(cam.WorldToScreenPoint(transform.position).x - (Utils.getX(render.sprite.rect.width)/2),
                        Screen.height - cam.WorldToScreenPoint(transform.position).y - (Utils.getY(render.sprite.rect.height)/2), Utils.getX(render.sprite.textureRect.width), Utils.getY(render.sprite.textureRect.height));
    }

    public void makeMultiresolution(bool MultiresScale, bool MultiresPosition) {

        float deviceWidth = UnityEngine.Screen.width;
        float deviceHeight = UnityEngine.Screen.height;

        float scaleX = this.transform.localScale.x;

        // Multiplies by device aspect over the 960x640 default aspect; e.g. scale 1 on 1920x1080
        // gives 1 * 640/960 * 1920/1080 ≈ 1.19, while a 3:2 screen leaves it at 1. Only x scale
        // changes.
        float scaleToWidthScreen = (scaleX * DefaultScreenHeight / DefaultScreenWidth) * deviceWidth / deviceHeight;

        //If MultiresScale == true, so resize the object
        if (MultiresScale) {
            this.transform.localScale = new Vector3(scaleToWidthScreen, this.transform.localScale.y, this.transform.localScale.z);
        }
        // If MultiresPosition == true, so reposition the object
        if (MultiresPosition) {
            // The x position gets the same aspect factor, keeping the button at the same relative
            // horizontal place; y is untouched.
            float positionX = this.transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth * deviceWidth / deviceHeight;
            this.transform.localPosition = new Vector3(positionX,
                                                       this.transform.localPosition.y, this.transform.localPosition.z);
        }
            
    }
}
