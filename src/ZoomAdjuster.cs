/*
 * Draws a slider texture with IMGUI and, while isZoom is set, maps its vertical position to the
 * main camera's field of view. Update turns mouse input on desktop, or the first touch on mobile,
 * into down, moved and up calls. A press inside the slider's rect arms dragging, moves clamp the
 * pointer height and reposition the rect, and release disarms it.
 */
using UnityEngine;
using System;

public class ZoomAdjuster : MonoBehaviour {

	public bool isZoom;
	bool isZooming;
	Rect zoomAdjustRect;
	public Texture2D zoomAdjuster;
	bool isTouchingPressed =false;
	bool isZoomAdjusterPressed;

	// Use this for initialization
	void Start () {
		// The rect is in GUI space, with y measured down from the top, so vertical placement
		// subtracts from Screen.height. isInBounds flips input y the same way before testing.
		zoomAdjustRect = new Rect(Screen.width/2 + Utils.getX(240),(Screen.height - (Utils.getY(530-zoomAdjuster.height/2))),Utils.getX(zoomAdjuster.width) , Utils.getY(zoomAdjuster.height));
	}
	
	// Update is called once per frame
	void Update () {
		
		int touchNum = Input.touchCount; 
		
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
			
		{
			if (Input.GetMouseButtonDown(0) || Input.GetKey(KeyCode.Space))
				
			{ 
				OnTouchDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				
			}
			else if (Input.GetMouseButton(0)) 
			{ 
				
				// On desktop, a held button after the press frame counts as a move. With no button
				// held, OnTouchUp runs every frame.
				OnTouchMoved(new Vector2(Input.mousePosition.x, Input.mousePosition.y),new Touch()); 
				
			} 
			else 
			{ 
				OnTouchUp(new Vector2(Input.mousePosition.x, Input.mousePosition.y)); 
				
			}
			
		}
		else if(touchNum > 0){
			Touch touchFinger = Input.GetTouch(0);
			
			if (touchFinger.phase == TouchPhase.Began)
			{
				OnTouchDown( touchFinger.position);
			}
			if (touchFinger.phase == TouchPhase.Moved)
			{
				OnTouchMoved( touchFinger.position,touchFinger);
				
			}
			else if (touchFinger.phase == TouchPhase.Ended || touchFinger.phase == TouchPhase.Canceled)
			{
				OnTouchUp(touchFinger.position);
			}
			
		}
	}
	
	
	void OnTouchDown(Vector2 touch)
	{
	

		if(isInBounds(zoomAdjustRect,touch)){
			isZoomAdjusterPressed = true;
		}
	}
	
	void OnTouchMoved(Vector2 touch,Touch touchFinger)
	{
		
		if(isZoom && isZoomAdjusterPressed){
			
			float minHeight = Utils.getY(210-zoomAdjuster.height/2);
			float maxHeight = Utils.getY(510-zoomAdjuster.height/2);
			
			float adjust = Mathf.Clamp(touch.y,minHeight,maxHeight);
			
			int screenH = Mathf.FloorToInt(Screen.height - adjust - (Utils.getY(zoomAdjuster.height/2)));
			
			int current = Mathf.FloorToInt(zoomAdjustRect.y);
			
			// The clamped span maps to 18 degrees. Both branches equal 30 - ratio*(maxHeight -
			// adjust), so the top of the span gives 30 and the bottom gives 12.
			float ratio = 18.0f / (maxHeight - minHeight);
			
			// screenH is the new rect y in GUI space. If it floors to the current y, neither the
			// camera nor the rect changes.
			if (screenH == current)
			{
				return;
			}
			else if(screenH > current)
			{
				
				Camera.main.fieldOfView = 30 + (ratio)  * (adjust-maxHeight);
				
				
			}else if(screenH<current)
			{
				Camera.main.fieldOfView = 30 - (ratio) * (maxHeight-adjust);
			}
			zoomAdjustRect.position = new Vector2( zoomAdjustRect.x, (Screen.height - adjust - (Utils.getY(zoomAdjuster.height/2))));
			
		}
	}

	static float ClampAngle(float angle, float min, float max) {
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
		
	}
	
	void OnTouchUp(Vector2 touch){
		if(isZoomAdjusterPressed ){
			isZoomAdjusterPressed = false;
		}
	}
	
	void OnGUI()
	{
		if(isZoom)
		{
			GUI.DrawTexture(zoomAdjustRect,zoomAdjuster);
		}
		
	}

	bool isInBounds(Rect rect,Vector2 position)
	{
		Vector2 newPosition = new Vector2(position.x,Screen.height-position.y);
		return rect.Contains(newPosition);
	}
	void OnApplicationQuit()
	{
		
	}
}
