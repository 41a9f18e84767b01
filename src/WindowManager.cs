/*
 * Computes the pixel rectangles that the game's popups and buttons are drawn into, loads the
 * button textures from Resources, and builds the localized option labels, all as static fields
 * shared by every caller. Every size comes from Screen.width and Screen.height at the moment
 * Initialize runs, so a later resolution or orientation change is not reflected. Several rects are
 * derived from earlier ones, so the order of the blocks in Initialize matters. The label arrays
 * read TextLibrary, whose Initialize must already have run.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WindowManager : MonoBehaviour {

	/// <summary>
	/// Holds two labels, yes then no, filled at the end of Initialize in the language TextLibrary
	/// selected.
	/// </summary>
	[System.NonSerialized]
	public static string[] yesNoOptions;
	
	/// <summary>
	/// confirmOptions holds accept then cancel; confirm holds accept alone.
	/// </summary>
	[System.NonSerialized]
	public static string[] confirmOptions;
	[System.NonSerialized]
	public static string[] confirm;
	
	[System.NonSerialized]
	public static bool isInitialized=false;
	[System.NonSerialized]
	public static Rect rectPopupWindow;
	
	[System.NonSerialized]
	public static Rect rectPopupWindowBig;
	
	
	[System.NonSerialized]
	public static Rect rectImageAndTextWindow;
	
	[System.NonSerialized]
	public static Rect rectPopupHelpOnGame;
	
	[System.NonSerialized]
	public static Rect rectButtonAccept;
	
	[System.NonSerialized]
	public static Rect rectButtonClose;
	
	[System.NonSerialized]
	public static Rect rectTextArea;
	
	/// <summary>
	/// Popup button rects are relative to their popup's top-left corner, not the screen: the
	/// popup's x and y are either never added, or added and then subtracted again.
	/// </summary>
	[System.NonSerialized]
	public static Rect rectButtonYes;
	
	[System.NonSerialized]
	public static Rect rectButtonNo;
	
	[System.NonSerialized]
	public static Rect rectButtonYesBig;
	
	[System.NonSerialized]
	public static Rect rectButtonNoBig;
	
	[System.NonSerialized]
	public static Rect rectTextOnImageAndText;
	
	[System.NonSerialized]
	public static Rect rectImageOnImageAndText;

	[System.NonSerialized]
	public static Rect rectScreen;
	
	[System.NonSerialized]
	public static Rect rectButtonCredits;
	
	[System.NonSerialized]
	public static Rect rectButtonBackOnMenu;
	
	[System.NonSerialized]
	public static Rect rectButtonBackOnGame;
	
	[System.NonSerialized]
	public static Rect rectBriefing;
	
	[System.NonSerialized]
	public static Rect buttonExtraOption;//button to set configurations.
	
	[System.NonSerialized]
	public static Rect buttonFullGameBanner;//button to show more games windows.
	[System.NonSerialized]
	public static Rect buttonFullGameBannerOnGame;//button to show more games windows.
	
	[System.NonSerialized]
	public static Texture closeTexture;
	[System.NonSerialized]
	public static Texture systemOptionsButtonTexture;
	
	[System.NonSerialized]
	public static Texture backTexture;
	
	[System.NonSerialized]
	public static Texture openFeintTexture;
	
	
	[System.NonSerialized]
	public static Texture pauseButtonTexture;
	
	[System.NonSerialized]
	public static Rect rectScreen2;
	
	/// <summary>
	/// isInitialized is set only at the end, so if a call stops partway, a later call runs the
	/// whole setup again.
	/// </summary>
	public static void  Initialize (){
		
		if(!isInitialized)
		{
		
		
		
	
			// Resources.Load returns null for a name with no matching asset in a Resources folder,
			// which leaves the field null.
			closeTexture = (Texture)Resources.Load("close");
			
			systemOptionsButtonTexture = (Texture)Resources.Load("systemOptionsButton");//from system options on iphone..
			
			backTexture= (Texture)Resources.Load("back");
			
			openFeintTexture = (Texture)Resources.Load("openFeint");
			
			pauseButtonTexture = (Texture)Resources.Load("pauseButton");
			
			int xMargin = 0;//distance from the border of screens to the popup window.
			int yMargin = 0;//distance from the border of screens to the popup window.
			int wWindow = Screen.width;
			int hWindow = Screen.height;
			
			int xOrigin = 0;
			int yOrigin = 0;
			
			 // Full width and the top 80% of the screen height. The multiplication is done in
			 // float, so a 768-high screen gives 614.4.
			 rectScreen2 = new Rect(xOrigin,yOrigin,wWindow,Screen.height-Screen.height*0.2f);
			
			 // The whole screen.
			 rectScreen = new Rect(xOrigin,yOrigin,wWindow,hWindow);
		

		
				xMargin = 4;
				yMargin = 4;
				// Centred popup at 60% by 35% of the screen. On 1024x768 that gives width 614,
				// height 268, x = 512 - 307 = 205 and y = 384 - 134 = 250.
				wWindow = (int)(Screen.width*0.6f);
				hWindow = (int)(Screen.height*0.35f);
				xOrigin = (Screen.width/2)-(wWindow/2);
				yOrigin = (Screen.height/2)-(hWindow/2);
			
				 rectPopupWindow = new Rect(xOrigin,yOrigin,wWindow,hWindow);

	
					xMargin = 4;
				yMargin = 4;
				wWindow = (int)(Screen.width*0.7f);
				hWindow = (int)(Screen.height*0.5f);
				xOrigin = (Screen.width/2)-(wWindow/2);
				// The banner's bottom edge sits a fifth of the screen height above the screen's
				// bottom. On a 768-high screen the height is 384 and y = 768 - 384 - 153 = 231.
				yOrigin = (Screen.height-hWindow-(Screen.height/5));
			
				 buttonFullGameBanner = new Rect(xOrigin,yOrigin,wWindow,hWindow);


				
				xMargin = 4;
				yMargin = 4;
				wWindow = (int)(Screen.width*0.7f);
				hWindow = (int)(Screen.height*0.3f);
				xOrigin = (Screen.width/2)-(wWindow/2);
				yOrigin = (Screen.height-hWindow/3);
			
				 buttonFullGameBannerOnGame = new Rect(xOrigin,yOrigin,wWindow,hWindow);
			
				
				
				xMargin = 4;
				yMargin = 4;
				wWindow = (int)(Screen.width*0.5f);
				hWindow = (int)(Screen.height*0.45f);
				xOrigin = (Screen.width/2)-(wWindow/2);
				yOrigin = (Screen.height/2)-(hWindow/2);
			
				 rectPopupWindowBig = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
			
				// These margins of 1 are still in effect when rectPopupHelpOnGame is built below.
				xMargin = 1;
				yMargin = 1;
				wWindow = (int)(Screen.width*0.98f);
				hWindow = (int)(Screen.height*0.98f);
				xOrigin = (Screen.width/2)-(wWindow/2);
				yOrigin = (Screen.height/2)-(hWindow/2);
			
				 rectImageAndTextWindow = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				 // rectBriefing is a separate Rect with the same position and size as
				 // rectImageAndTextWindow.
				 rectBriefing = new Rect(rectImageAndTextWindow.x,rectImageAndTextWindow.y,rectImageAndTextWindow.width,rectImageAndTextWindow.height);
			
			
				// Uses the margins of 1 left over from the block above. On 1024x768 this gives
				// width 1022, height 153, x 3 and y = 768 - 1 - 153 = 614.
				wWindow = Screen.width-(2*xMargin);
				hWindow = Screen.height/5;
				xOrigin = xMargin+2;
				yOrigin = Screen.height-yMargin-hWindow;
			
				 rectPopupHelpOnGame = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
				
			
			
				xMargin = 4;
				yMargin = 10;
				wWindow =  (int)(rectPopupWindow.width/3);
				hWindow = (int)(rectPopupWindow.height/3);
				
				// On 1024x768 the yes button is 204 by 89. It sits at x = 153.5 - 102 = 51 after
				// truncation and y = 268 - 10 - 89 = 169 inside the popup, centred on the left
				// quarter of the popup's width.
				xOrigin = (int)(rectPopupWindow.width/4-wWindow/2);
				yOrigin = (int)(rectPopupWindow.height-yMargin-hWindow);
			
				
				 rectButtonYes = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
				
					xMargin = 4;
				yMargin = 10;
				wWindow =  (int)(rectPopupWindow.width/3);
				hWindow = (int)(rectPopupWindow.height/3);
				
				// Mirrors the yes button, centred on three quarters of the popup's width: x = 614
				// - 153.5 - 102, truncated to 358.
				xOrigin = (int)(rectPopupWindow.width -rectPopupWindow.width/4-wWindow/2);
				yOrigin = (int)(rectPopupWindow.y+rectPopupWindow.height-yMargin-hWindow-rectPopupWindow.y);
			
				
				 rectButtonNo = new Rect(xOrigin,yOrigin,wWindow,hWindow);
			
			
		
			// The same yes/no layout, computed against rectPopupWindowBig instead.
			xMargin = 4;
				yMargin = 10;
				wWindow =  (int)(rectPopupWindowBig.width/3);
				hWindow = (int)(rectPopupWindowBig.height/3);
				
				xOrigin = (int)(rectPopupWindowBig.width/4-wWindow/2);
				yOrigin = (int)(rectPopupWindowBig.height-yMargin-hWindow);
			
				
				 rectButtonYesBig = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
				
					xMargin = 4;
				yMargin = 10;
				wWindow =  (int)(rectPopupWindowBig.width/3);
				hWindow = (int)(rectPopupWindowBig.height/3);
				
				xOrigin = (int)(rectPopupWindowBig.width -rectPopupWindowBig.width/4-wWindow/2);
				yOrigin = (int)(rectPopupWindowBig.y+rectPopupWindowBig.height-yMargin-hWindow-rectPopupWindowBig.y);
			
				
				 rectButtonNoBig = new Rect(xOrigin,yOrigin,wWindow,hWindow);
			
				
				
				
				
				
					xMargin = 4;
				yMargin = 4;
				wWindow =  (int)(rectPopupWindow.width/2);
				hWindow = (int)(rectPopupWindow.height/2);
				
				// Centred on the screen and then shifted left by the popup's x, which centres it
				// inside the popup because the popup is itself centred. On a 1024-wide screen: 512
				// - 153 - 205 = 154.
				xOrigin = (int)((Screen.width/2)-(wWindow/2)-rectPopupWindow.x);
				yOrigin = (int)(rectPopupWindow.y+rectPopupWindow.height-yMargin-hWindow-rectPopupWindow.y);
			
				
				 rectButtonAccept = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
				
				xMargin = 4;
				yMargin = 4;
				wWindow =  (int)(rectImageAndTextWindow.width/10);
				hWindow = wWindow;
				// A square button a tenth of the image-and-text window's width, placed 4 px in
				// from that window's top-right corner and positioned relative to that window.
				xOrigin = (int)(rectImageAndTextWindow.x+rectImageAndTextWindow.width-xMargin-wWindow-rectImageAndTextWindow.x);
				yOrigin = (int)(rectImageAndTextWindow.y+yMargin-rectImageAndTextWindow.y);
			
				 rectButtonClose = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
				
				xMargin = 4;
				yMargin = 4;
				xOrigin = 3*xMargin;
				// Depends on rectButtonClose and rectButtonAccept, so both must be computed first.
				// The text area starts below the close button's height, and its height leaves room
				// for the accept button at the bottom.
				yOrigin = (int)(2*yMargin+rectButtonClose.height);
				wWindow =  (int)(rectPopupWindow.width-(6*xMargin));
				hWindow = (int)(rectPopupWindow.height-3*xMargin-rectButtonAccept.height-yOrigin);
			
				 rectTextArea = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
				
				
				
				xMargin = 4;
				yMargin = 4;
			
				// The image keeps a fixed width-to-height ratio of 1 to 1.14 and sits 3 px above
				// the bottom of the image-and-text window.
				wWindow =  (int)(rectImageAndTextWindow.width*0.54f);
				hWindow = (int)(wWindow*1.14f);
				xOrigin = 5;
				yOrigin = (int)(rectImageAndTextWindow.height-hWindow-3);
			
				 rectImageOnImageAndText = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
				
				wWindow =  (int)(rectImageAndTextWindow.x+rectImageOnImageAndText.width+xMargin);
				hWindow = (int)(rectImageAndTextWindow.height*0.7f);
				
				// The margins are recomputed from the text rect's own width and height just set,
				// so they scale with the screen instead of staying at 4.
				xMargin = wWindow/30;
				yMargin = hWindow/20;
				
				xOrigin = (int)((2*rectImageOnImageAndText.width/3)+(3*xMargin));
				yOrigin = (int)(rectImageAndTextWindow.height-hWindow-yMargin);
			
				 rectTextOnImageAndText = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
				
				wWindow =  Screen.width/12;
				hWindow = wWindow;
				xMargin = 2;
				yMargin = xMargin;
				// A square a twelfth of the screen width in the bottom-right corner, 2 px from
				// both edges. On 1024x768 it is 85 px at (937, 681).
				xOrigin = Screen.width -wWindow - xMargin;
				yOrigin = Screen.height-hWindow-yMargin;
			
				 rectButtonCredits = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
				
				
				
				
				
				wWindow =  Screen.width/12;
				hWindow = wWindow;
				xMargin = 2;
				yMargin = xMargin;
				// The same square, placed in the bottom-left corner.
				xOrigin = xMargin;
				yOrigin = Screen.height-hWindow-yMargin;
			
				 rectButtonBackOnMenu = new Rect(xOrigin,yOrigin,wWindow,hWindow);
				
			
			
			
			
				hWindow = Screen.height/5;
				xOrigin = 0;
				yOrigin = 0;
				wWindow =  0;
				
				 buttonExtraOption = new Rect(xOrigin,yOrigin,wWindow,hWindow);

				
		
				
			
			// The labels are copied out of TextLibrary once, here, so they stay in the language
			// selected when TextLibrary.Initialize first ran.
			yesNoOptions = new String[2];
			yesNoOptions[0] = TextLibrary.GetString(TextLibrary.TEXT_YES);
			yesNoOptions[1] = TextLibrary.GetString(TextLibrary.TEXT_NO);
			
			
			confirmOptions = new String[2];
			confirmOptions[0] = TextLibrary.GetString(TextLibrary.TEXT_ACCEPT);
			confirmOptions[1] = TextLibrary.GetString(TextLibrary.TEXT_CANCEL);
			
			confirm = new String[1];
			confirm[0] = TextLibrary.GetString(TextLibrary.TEXT_ACCEPT);
			
			
			
			isInitialized=true;
		
		}
		
	}
}
