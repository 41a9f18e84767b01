/*
 * Covers start-up and language choice, the text table, a text label component, saving and loading
 * progress, and the ranking link. These tests change static state such as Application.platform,
 * CultureInfo and the loaded texts. Each one restores Linux and English in a finally, so the tests
 * that follow, which run one at a time, start from known settings.
 */
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameManagerTests
{
	[Fact]
	public void StartUpRunsOnceWithTheSavedLanguageOnIPhone () {
		// Clearing this private flag and the other isInitialized flags makes Initialize run its
		// full start-up again.
		typeof(GameManager).GetField("isInitialized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		TextLibrary.isInitialized = WindowManager.isInitialized = Achievement.isInitialized = false;
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetString("language", "de");
		PlayerPrefs.SetString("achievements", "first,second");
		Screen.width = 800;
		Screen.height = 480;
		try {
			GameManager.Initialize();
			Assert.Equal("de", GameManager.LANGUAGE);
			Assert.Equal("JA", TextLibrary.GetString(TextLibrary.TEXT_YES));
			// The 480 × 168 popup is centred on the 800 × 480 screen: 160 + 480 + 160 = 800 and
			// 156 + 168 + 156 = 480.
			Assert.Equal(new Rect(160, 156, 480, 168), WindowManager.rectPopupWindow);
			Assert.Equal(32, WindowManager.closeTexture.width);
			Assert.Equal("http://games.example/games/iphone00-es.php", GameManager.URL_DIGITAL_STORE);
			Assert.Equal(1, GameManager.currentLevel);
			Assert.False(GameManager.allowContinue);
			// The saved comma-separated achievements string is split into its entries.
			Assert.Equal(new[] { "first", "second" }, Achievement.unlocked);

			// A second Initialize leaves currentLevel at 5, so start-up runs only once.
			GameManager.currentLevel = 5;
			GameManager.Initialize();
			Assert.Equal(5, GameManager.currentLevel);
		} finally {
			Application.platform = RuntimePlatform.LinuxPlayer;
			Game.English();
		}
	}

	/// <summary>
	/// On Linux and Android the system UI culture decides: es and tr are kept, and it falls back to
	/// en. On iPhone the saved pref decides and the culture is ignored; an unsupported or empty
	/// pref gives en.
	/// </summary>
	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, "es-ES", "", "es")]
	[InlineData(RuntimePlatform.Android, "tr-TR", "", "tr")]
	[InlineData(RuntimePlatform.LinuxPlayer, "it-IT", "", "en")]
	[InlineData(RuntimePlatform.IPhonePlayer, "es-ES", "fr", "fr")]
	[InlineData(RuntimePlatform.IPhonePlayer, "es-ES", "it", "en")]
	[InlineData(RuntimePlatform.IPhonePlayer, "es-ES", "", "en")]
	public void TheLanguageComesFromTheSystemOrTheSavedPrefElseEnglish (RuntimePlatform platform, string culture, string saved, string language) {
		CultureInfo system = CultureInfo.CurrentUICulture;
		Application.platform = platform;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		PlayerPrefs.SetString("language", saved);
		try {
			GameManager.SetLanguage();
			Assert.Equal(language, GameManager.LANGUAGE);
		} finally {
			CultureInfo.CurrentUICulture = system;
			Application.platform = RuntimePlatform.LinuxPlayer;
			GameManager.LANGUAGE = "en";
		}
	}

	[Theory]
	[InlineData("en", "YES", "GREAT SHOT")]
	[InlineData("es", "SI", "BUEN TIRO")]
	[InlineData("de", "JA", "GREAT SHOT")]
	[InlineData("fr", "OUI", "GRAND COUP")]
	[InlineData("tr", "EVET", "MÜKEMMEL VURUŞ")]
	public void EveryTextIdHasItsStringInEachLanguage (string language, string yes, string greatShot) {
		GameManager.LANGUAGE = language;
		TextLibrary.isInitialized = false;
		TextLibrary.Initialize();
		try {
			// TEXT_CLEAR is the last valid id, so one past it throws ArgumentOutOfRangeException.
			// The German great-shot text is expected to read in English.
			Assert.Equal(yes, TextLibrary.GetString(TextLibrary.TEXT_YES));
			Assert.Equal(greatShot, TextLibrary.GetString(TextLibrary.TEXT_GREAT_SHOT));
			Assert.NotNull(TextLibrary.GetString(TextLibrary.TEXT_CLEAR));
			Assert.Throws<ArgumentOutOfRangeException>(() => TextLibrary.GetString(TextLibrary.TEXT_CLEAR + 1));
		} finally {
			Game.English();
		}
	}

	[Fact]
	public void TextsBeforeInitializeThrow () {
		// With no library loaded, GetString throws NullReferenceException instead of returning a
		// default.
		TextLibrary.library = null;
		try {
			Assert.Throws<NullReferenceException>(() => TextLibrary.GetString(TextLibrary.TEXT_YES));
		} finally {
			Game.English();
		}
	}

	[Fact]
	public void ALabelShowsItsTextAndCanBeRetextedOrHidden () {
		Game.English();
		GameObject obj = new GameObject("label");
		obj.AddComponent(typeof(GUIText));
		GUITextControl label = (GUITextControl)obj.AddComponent(typeof(GUITextControl));
		label.textID = TextLibrary.TEXT_PLAY;
		// Initialize fills the GUIText from textID but leaves the object inactive until Visible is
		// called.
		label.Initialize();
		Assert.Equal("START", obj.guiText.text);
		Assert.False(obj.active);
		label.Visible();
		Assert.True(obj.active);
		// SetText accepts either a text id or a literal string.
		label.SetText(TextLibrary.TEXT_BACK);
		Assert.Equal("BACK", obj.guiText.text);
		label.SetText("READY");
		Assert.Equal("READY", obj.guiText.text);
		Font font = new Font();
		label.SetFont(font);
		Assert.Same(font, obj.guiText.font);
		label.Invisible();
		Assert.False(obj.active);
	}

	[Fact]
	public void ProgressIsSavedAndLoadedAndANewGameStartsAtLevelOne () {
		GameManager.Initialize();
		GameManager.currentLevel = 4;
		GameManager.currentScore = 300;
		GameManager.currentCoins = 7;
		// Saving sets allowContinue. LoadGame later restores the saved level, score and coins even
		// after NewGame and NextLevel have changed them.
		GameManager.SaveProgress();
		Assert.True(GameManager.allowContinue);

		GameManager.NewGame();
		Assert.Equal((1, 0, 0), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentCoins));
		GameManager.NextLevel();
		Assert.Equal(2, GameManager.currentLevel);
		GameManager.LoadGame();
		Assert.Equal((4, 300, 7), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentCoins));

		// BackToMenu loads scene 2 and leaves no Transform behind, including this stray object.
		new GameObject("left over");
		GameManager.BackToMenu();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Empty(Object.FindObjectsOfType(typeof(Transform)));
	}

	[Fact]
	public void TheRankingUrlCarriesTheIdsAndSevenTimesTheScore () {
		GameManager.currentScore = 120;
		// Score 120 appears as 7 × 120 = 840 at the end of the link. The call repeats 50 times, so
		// every result it gives must match.
		for (int i = 0; i < 50; i++)
			Assert.Matches(@"^http://games\.example/facebook/ranking/index\.php\?d=[1p045678j]15[1p045678j]15[1p045678j]840$", GameManager.GenerateScoreString());
		// IsOnline mirrors NetworkInterface.GetIsNetworkAvailable.
		Assert.Equal(NetworkInterface.GetIsNetworkAvailable(), GameManager.IsOnline());
	}
}
