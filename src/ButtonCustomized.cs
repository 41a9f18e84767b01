/*
 * Drives a GUITexture button that slides between two pixel positions and reports clicks.
 * Initialize sets the texture and colour; its second form also converts both positions through
 * CustomTools and places the button at the start point. ButtonEnter and ButtonExit only choose a
 * direction. Update then moves the inset a step each frame and raises onTarget on arrival, which
 * IsOnTarget exposes. CheckHitTexture highlights a held click and schedules ResetTexture to
 * restore the normal colour.
 */
using System;
using UnityEngine;


[Serializable()]
public class ButtonCustomized : MonoBehaviour {
	
	private Vector2 initLocation;
	private Vector2 finalLocation;
	private int BUTTON_STAY = 0;
	private int BUTTON_ENTER = 1;
	private int BUTTON_EXIT = 2;
	
	public Color hilightedColor = new Color(1,1,1,1);
	public Color normalColor = new Color(0.5f,0.5f,0.5f,0.5f);
	

 	private GUITexture gui;
  	private bool wasPushed;
  	
  	/// <summary>
  	/// Holds BUTTON_STAY, BUTTON_ENTER or BUTTON_EXIT; in BUTTON_STAY, Update leaves the button
  	/// where it is.
  	/// </summary>
  	private int state;
  	private float speedInOut = 0.09f;
  	/// <summary>
  	/// Lerp fraction that grows by speedInOut on each moving frame and is reset to 0 only on
  	/// arrival, so switching direction mid-slide keeps the grown value.
  	/// </summary>
  	private float offset;
  	private bool onTarget;
 
	public void Initialize(Texture _texture)
	{
		guiTexture.texture = _texture;
		guiTexture.color = normalColor;
		onTarget = true;
		state = BUTTON_STAY;
	}	
	
	
	
	public void Initialize(Texture _texture, Vector2 _initLocation, Vector2 _finalLocation){
		
		Initialize(_texture);
		
		initLocation = _initLocation;
		finalLocation = _finalLocation;
		
		initLocation.x = CustomTools.GetScreenWidthPos(initLocation.x);
		initLocation.y = CustomTools.GetScreenHeightPos(initLocation.y);
		
		finalLocation.x = CustomTools.GetScreenWidthPos(finalLocation.x);
		finalLocation.y = CustomTools.GetScreenHeightPos(finalLocation.y);
		
		Rect inset = guiTexture.pixelInset;
		inset.x = initLocation.x;
		inset.y = initLocation.y;
		guiTexture.pixelInset = inset;
	}
	
	
	
	public void Update(){
		
		Vector2 currentLocation = new Vector2(guiTexture.pixelInset.x, guiTexture.pixelInset.y);
		
		if(state == BUTTON_ENTER){
			if(currentLocation != finalLocation){
				
				// Interpolates from the current, already moved position, so the first frame
				// (offset 0) does not move and the second (0.09) covers 9% of the remaining gap.
				Vector2 vectorPosition = Math.Vector2Lerp(currentLocation, finalLocation, offset);
				
				Rect inset = guiTexture.pixelInset;
				inset.x = vectorPosition.x;
				inset.y = vectorPosition.y;
				guiTexture.pixelInset = inset;
				
				offset += speedInOut;
				onTarget = false;
			}else{
				onTarget = true;
				offset = 0;
			}
		}else if (state == BUTTON_EXIT){
			if(currentLocation != initLocation){
				Vector2 vectorPosition = Math.Vector2Lerp(currentLocation, initLocation, offset);
				
				Rect inset = guiTexture.pixelInset;
				inset.x = vectorPosition.x;
				inset.y = vectorPosition.y;
				guiTexture.pixelInset = inset;
				
				offset += speedInOut;
				onTarget = false;
			}else{
				onTarget = true;
				offset = 0;
			}
		}
	}
	
	
	
	public bool CheckHitTexture() {
		if(guiTexture.HitTest(Input.mousePosition)){
			
			// The frame the mouse button goes down returns false; only later frames with the
			// button held highlight the texture and return true.
			if(Input.GetMouseButtonDown(0)){
				
			}else if(Input.GetMouseButton(0)){
				
				guiTexture.color = hilightedColor;
				wasPushed = true;
				Invoke("ResetTexture",0.1f);
				return true;
				
			}
		}
		
		return false;
	}
	
	
	
	public void ButtonEnter(){
		state = BUTTON_ENTER;
	}
	
	
	
	public void ButtonExit(){
		state = BUTTON_EXIT;
	}
	
	
	public bool IsOnTarget(){
		return onTarget;
	}
	
	
	/// <summary>
	/// Unlike the second Initialize, takes the positions as pixels without CustomTools conversion.
	/// </summary>
	public void SetLocation(Vector2 _initLocation, Vector2 _finalLocation){
		
		initLocation = _initLocation;
		finalLocation = _finalLocation;
		
		Rect inset = guiTexture.pixelInset;
		inset.x = initLocation.x;
		inset.y = initLocation.y;
		guiTexture.pixelInset = inset;
	}
	
	
	
	public float GeTextureWidth(){
		
		return guiTexture.texture.width;
	}
	
	
	public float GetTextureHeight(){
		
		return guiTexture.texture.height;
	}
	
	
	
	public float GetWidth() {
		
		return guiTexture.pixelInset.width;
	}
	
	
	
	public float GetHeight() {
		
		return guiTexture.pixelInset.height;
	}
	
	
	
	public void ResetTexture(){
		guiTexture.color = normalColor;
	}
	
	
	
}
