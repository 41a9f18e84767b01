/*
 * Initialize calls TextLibrary.Initialize, shows or hides the object from visble, and loads the
 * GUIText text for textID. SetText and SetFont change the text or font afterwards.
 */
using UnityEngine;

[System.Serializable]
public class GUITextControl : MonoBehaviour {

	public int textID;
	
	public bool visble;
	//--------------------------------
	public void Initialize () {
		TextLibrary.Initialize();
		
		if(visble)			
			Visible();
		else
			Invisible();
		
		guiText.text = TextLibrary.GetString(textID);	
	}
	
	public void Visible () {
		gameObject.active = true;
	}
	//--------------------------------
	public void Invisible () {
		gameObject.active = false;
	}
	public void SetText (int _textId) {
		guiText.text = TextLibrary.GetString(_textId);	
	}
	
	public void SetText (string _text) {
		guiText.text = _text;
	}
	
	public void SetFont (Font _font) {
		guiText.font = _font;
	}
}
