/*
 * Chooses one font and material set by screen width and publishes it in static arrays that GetFont
 * reads. Awake swaps in the default sets when GameManager.LANGUAGE is "tr". It then copies the
 * small, medium or big set and nulls every inspector array, so only the static copies keep the
 * assets.
 */
using UnityEngine;

[System.Serializable]
public class FontsManager : MonoBehaviour {
	
	public Font[] fontsSmall;
	public Font[] fontsMed;
	public Font[] fontsBig;
	
	public Material[] materialSmall;
	public Material[] materialMed;
	public Material[] materialBig;
	
	//----------------------- Predeterminadas (ingles)----------
	
	public Font[] defFontsSmall;
	public Font[] defFontsMed;
	public Font[] defFontsBig;
	
	public Material[] defMaterialSmall;
	public Material[] defMaterialMed;
	public Material[] defMaterialBig;
	
	//----------------------- GAME VARS ------------------------
	
	public static int FONT_A = 0;
	public static int FONT_SMALL = 0;
	public static int FONT_MEDIUM = 1;
	public static int FONT_LARGE = 2;
	
	public static Font[] fonts;
	public static Material[] materials;
	//----------------------------
	void Awake() {
		
		if(GameManager.LANGUAGE=="tr"){
		
				fontsSmall = defFontsSmall;
				fontsMed = defFontsMed;
				fontsBig = defFontsBig;
				
				materialSmall = defMaterialSmall;
				materialMed = defMaterialMed;
				materialBig = defMaterialBig;
		}
		
		// The length comes from fontsSmall, so the medium and big arrays and all material arrays
		// must be at least this long.
		int max = fontsSmall.Length ;
			
			fonts = new Font[max]; 
			materials = new Material[max]; 
		
		int i;
		// Widths up to 480 pick the small set, up to 960 the medium set, and anything wider the
		// big set.
		if (Screen.width <= 480)
		{	
			print("SMALL SCREEN");
			for(i=0; i < max; i++) {
			
			fonts[i] = fontsSmall[i];
			materials[i] = materialSmall[i];
			
			fontsSmall[i] = null;
			materialSmall[i] = null;
			}
		}else if(Screen.width <= 960){
			
			print("MED SCREEN");
			for(i = 0; i < max; i++) {
			fonts[i] = fontsMed[i];
			materials[i] = materialMed[i];
			
			fontsMed[i] = null;
			materialMed[i] = null;
			}
			
		}else{  
			print("BIG SCREEN");
			for(i = 0; i < max; i++) {
			fonts[i] = fontsBig[i];
			materials[i] = materialBig[i];
			
			fontsBig[i] = null;
			materialBig[i] = null;
			}
		}
		
		//Memoria
		fontsSmall = null;
		fontsMed = null;
		fontsBig = null;
		
		materialSmall = null;
		materialMed = null;
		materialBig = null;
			
		defFontsSmall = null;
		defFontsMed = null;
		defFontsBig = null;
		
		defMaterialSmall = null;
		defMaterialMed = null;
		defMaterialBig = null;
	}
	
	/// <summary>
	/// fonts is filled only in Awake; before that it is null and this throws. fontId is FONT_SMALL
	/// (0), FONT_MEDIUM (1) or FONT_LARGE (2).
	/// </summary>
	public static Font GetFont(int fontId) {
		return fonts[fontId] ;
	}
}
