// The host's part: sets the screen, starts the game as its menu would, builds the level scene and
// feeds it the player's typed commands, one a line: tap X Y, wait S, quit.
using System;
using System.Globalization;
using UnityEngine;

Screen.width = 800;
Screen.height = 480;
GameManager.Initialize();
GameManager.NewGame();
Level level = Level.Build();

string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float x, y;
	if (words.Length == 3 && words[0] == "tap" && Number(words[1], out x) && Number(words[2], out y)) level.Tap(x, y);
	else if (words.Length == 2 && words[0] == "wait" && Number(words[1], out x)) level.Wait(x);
	else {
		Console.WriteLine("unknown command: " + line);
		continue;
	}
	Console.WriteLine(level.Status());
}

do level.Frame(); while (Simulator.IsPlaying());
Console.WriteLine(level.Status());
Console.WriteLine("score " + GameManager.currentScore);
Console.WriteLine("ranking " + GameManager.GenerateScoreString());
Console.WriteLine(GameManager.IsOnline() ? "online" : "offline");
GameManager.BackToMenu();

static bool Number (string word, out float value) {
	return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
}
