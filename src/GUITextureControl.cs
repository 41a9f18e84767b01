/*
 * Fades the alpha of the attached GUI texture between fully opaque and fully transparent, keeping
 * its colour white. FadeOn or FadeOff is meant to be called repeatedly until the matching
 * completion check returns true. Both share offset, whose growing value makes each step larger
 * than the last.
 */
using UnityEngine;

[System.Serializable]
public class GUITextureControl : MonoBehaviour {

	public float fadeSpeed;
	public bool fullScreen;
	private Color colorOn;
	private Color colorOff;
	private Color colorMiddle;
	private float offset;

	public GUITextureControl () {
		fadeSpeed = 0.0005f;
		colorOn = new Color (1.0f,1.0f,1.0f,1.0f);
		colorOff = new Color (1.0f,1.0f,1.0f,0.0f);
		colorMiddle = new Color (1.0f, 1.0f, 1.0f, 0.5f);
	}

	public virtual void Start () {

		// Zeroes the position and sizes the pixel inset to the current screen.
		if (fullScreen) {
			Vector3 position = transform.position;
			position.x = 0.0f;
			position.y = 0.0f;
			transform.position = position;
			Rect inset = guiTexture.pixelInset;
			inset.x = 0.0f;
			inset.y = 0.0f;
			inset.width = Screen.width;
			inset.height = Screen.height;
			guiTexture.pixelInset = inset;
		}

	}

	public virtual void FadeOn () {
		
		// offset resets only once alpha already equals the target, so switching direction mid-fade
		// carries the grown offset over.
		if (guiTexture.color.a == colorOn.a) {
			offset = 0;
		} else {
			Color color = guiTexture.color;
			// The first call adds nothing because offset starts at zero; with fadeSpeed 0.0005 and
			// a 0.02 s frame, the second adds 0.00001.
			color.a += offset * Time.deltaTime;
			guiTexture.color = color;
			
			// Clamping to exactly 1 matters because completion is tested with ==.
			if (guiTexture.color.a > colorOn.a) {
				color = guiTexture.color;
				color.a = colorOn.a;
				guiTexture.color = color;
			}
			
			offset += fadeSpeed;
		}
		
	}

	public virtual void FadeOff () {
		
		if (guiTexture.color.a == colorOff.a) {
			offset = 0;
		} else {
			Color color = guiTexture.color;
			color.a -= offset * Time.deltaTime;
			guiTexture.color = color;
			
			// Likewise clamps to exactly 0 so IsFadeOffCompleted can succeed.
			if (guiTexture.color.a < colorOff.a) {
				color = guiTexture.color;
				color.a = colorOff.a;
				guiTexture.color = color;
			}
			
			offset += fadeSpeed;
		}
		
	}

	public virtual bool IsFadeOnCompleted () {
		
		if (guiTexture.color.a == colorOn.a) {
			return true;
		}
		else {
			return false;
		}
		
	}
	
	public virtual bool IsFadeOffCompleted () {
		
		if (guiTexture.color.a == colorOff.a) {
			return true;
		}
		else {
			return false;
		}
		
	}

	public virtual void SetColorOn () {
		
		guiTexture.color = colorOn;
		
	}
	
	public virtual void SetColorMiddle () {
		
		guiTexture.color = colorMiddle;
		
	}
	
	public virtual void SetColorOff () {
		
		guiTexture.color = colorOff;
		
	}

}
