/*
 * Tests the on-screen widgets and formatting helpers: font sets by width and language, a sliding
 * button with hold highlight, and a full-screen fading texture. It also covers score padding,
 * timer text and screen positions. Widget tests use a bare scene with a 64 × 64 GUITexture and
 * step the engine with Engine.Frame instead of a level.
 */
using UnityEngine;
using Xunit;

public class WidgetTests
{
	[Theory]
	[InlineData(480, "en", "small")]
	[InlineData(960, "en", "medium")]
	[InlineData(961, "en", "big")]
	[InlineData(800, "tr", "default_medium")]
	public void FontsFollowTheScreenWidthAndTurkishTakesTheDefaults (int width, string language, string set) {
		Game.Start(width, language);
		Assert.Equal(set + "_a", FontsManager.GetFont(FontsManager.FONT_A).name);
		Assert.Equal(set + "_c", FontsManager.GetFont(FontsManager.FONT_LARGE).name);
	}

	/// <summary>
	/// Resets the scene and sets the screen to 800 × 480. It then adds a GUITexture with a 64 × 64
	/// inset before the script under test.
	/// </summary>
	static GameObject Widget (System.Type script) {
		Application.LoadLevel(GameManager.LOAD_LEVELS);
		Screen.width = 800;
		Screen.height = 480;
		GameObject obj = new GameObject("widget");
		obj.AddComponent(typeof(GUITexture));
		obj.guiTexture.pixelInset = new Rect(0, 0, 64, 64);
		obj.AddComponent(script);
		return obj;
	}

	[Fact]
	public void AButtonSlidesOnToItsTargetAndBackAndAnswersAHoldOverIt () {
		GameObject obj = Widget(typeof(ButtonCustomized));
		ButtonCustomized button = Game.Get<ButtonCustomized>(obj);
		// The off-screen position (-0.2, 10) becomes x = 600 on an 800-wide screen, the same value
		// GetScreenWidthPos(-0.2) gives. The target is (100, 50).
		button.Initialize(new Texture(), new Vector2(-0.2f, 10), new Vector2(100, 50));
		Assert.Equal(new Rect(600, 10, 64, 64), obj.guiTexture.pixelInset);
		button.ButtonEnter();
		// Fifteen frames are enough to finish the slide onto the target.
		for (int i = 0; i < 15; i++) Engine.Frame(Level.FRAME);
		Assert.True(button.IsOnTarget());
		Assert.Equal(new Rect(100, 50, 64, 64), obj.guiTexture.pixelInset);
		button.ButtonExit();
		Engine.Frame(Level.FRAME);
		Assert.False(button.IsOnTarget());
		for (int i = 0; i < 15; i++) Engine.Frame(Level.FRAME);
		Assert.Equal(new Rect(600, 10, 64, 64), obj.guiTexture.pixelInset);

		Input.mousePosition = new Vector3(630, 40, 0);
		Input.mousePressed = true;
		Engine.Frame(Level.FRAME);
		// A press at (630, 40), inside 600–664 by 10–74, registers only on the second held frame,
		// and the button then takes hilightedColor.
		Assert.False(button.CheckHitTexture());
		Engine.Frame(Level.FRAME);
		Assert.True(button.CheckHitTexture());
		Assert.Equal(button.hilightedColor, obj.guiTexture.color);
		Input.mousePressed = false;
		// Seven frames after release, the colour is back to normalColor.
		for (int i = 0; i < 7; i++) Engine.Frame(Level.FRAME);
		Assert.Equal(button.normalColor, obj.guiTexture.color);
		// At x = 700 the press is outside the button and never registers.
		Input.mousePosition = new Vector3(700, 40, 0);
		Input.mousePressed = true;
		Engine.Frame(Level.FRAME);
		Engine.Frame(Level.FRAME);
		Assert.False(button.CheckHitTexture());
		Input.mousePressed = false;
		Engine.Frame(Level.FRAME);
	}

	[Fact]
	public void ATextureStretchesFullScreenFadesOnAndOffAndTakesThePresets () {
		GameObject obj = Widget(typeof(GUITextureControl));
		GUITextureControl fade = Game.Get<GUITextureControl>(obj);
		fade.fullScreen = true;
		Engine.Frame(Level.FRAME);
		// With fullScreen set, one frame stretches the inset over the whole 800 × 480 screen.
		Assert.Equal(new Rect(0, 0, 800, 480), obj.guiTexture.pixelInset);
		fade.SetColorOff();
		Assert.True(fade.IsFadeOffCompleted());
		// The loop repeats FadeOn, up to 1000 times, until the fade reports complete.
		for (int i = 0; i < 1000 && !fade.IsFadeOnCompleted(); i++) fade.FadeOn();
		Assert.Equal(1, obj.guiTexture.color.a);
		// The middle preset sets alpha to 0.5, where neither fade counts as complete.
		fade.SetColorMiddle();
		Assert.Equal(0.5f, obj.guiTexture.color.a);
		Assert.False(fade.IsFadeOnCompleted() || fade.IsFadeOffCompleted());
		for (int i = 0; i < 1000 && !fade.IsFadeOffCompleted(); i++) fade.FadeOff();
		Assert.Equal(0, obj.guiTexture.color.a);
		fade.SetColorOn();
		Assert.True(fade.IsFadeOnCompleted());
	}

	[Theory]
	[InlineData(7, "00000007", "       7")]
	[InlineData(42, "00000042", "      42")]
	[InlineData(999, "00000999", "     999")]
	[InlineData(1000, "00001000", "    1000")]
	[InlineData(54321, "00054321", "   54321")]
	[InlineData(100000, "00100000", "  100000")]
	[InlineData(1234567, "01234567", " 1234567")]
	[InlineData(123456789, "123456789", "123456789")]
	public void ScoresArePaddedToEightDigits (int score, string zeros, string spaces) {
		Assert.Equal(zeros, CustomTools.GetScoreDigit(score));
		Assert.Equal(spaces, CustomTools.GetScoreDigitSpace(score));
	}

	[Fact]
	public void TimerTextAndScreenPositionsFromTheEdges () {
		Screen.width = 800;
		Screen.height = 480;
		// 125.6 s is 2 min 5.6 s and shows its seconds as 06; 600 s shows as 10:00.
		Assert.Equal("02:06", CustomTools.GetTimerString(125.6f));
		Assert.Equal("10:00", CustomTools.GetTimerString(600));
		// -0.2 on the 800 width gives 600 and -0.1 on the 480 height gives 380, while 0, -1 and
		// 120 are returned as given.
		Assert.Equal(600, CustomTools.GetScreenWidthPos(-0.2f));
		Assert.Equal(380, CustomTools.GetScreenHeightPos(-0.1f), 3);
		Assert.Equal(0, CustomTools.GetScreenWidthPos(0));
		Assert.Equal(-1, CustomTools.GetScreenHeightPos(-1));
		Assert.Equal(120, CustomTools.GetScreenWidthPos(120));
	}
}
