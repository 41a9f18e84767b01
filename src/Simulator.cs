using UnityEngine;

/// <summary>
/// The level's clock and play state: the time left counts down while playing, and play ends at time
/// over or at the hero's death.
/// </summary>
[System.Serializable]
public class Simulator : MonoBehaviour {

	public static int shots;
	public static int shotsSucces;
	public static int itemsSucces;
	public static int desireScore;
	public static int greatShotCounter;
	public static bool allowShot;
	public static bool timeOver;
	public static bool greatShotAllowed;
	public static bool bombTime;
	public static bool frozenTime;
	public static float timer;
	public static float timerContinuous;
	public static float greatShotTimer;

	//Seconds.
	public float levelTime = 12;
	public float frozenTimeLength = 5;

	private static bool playing;
	private float frozenTimer;
	private bool bombSeen;

	void Start () {
		timer = levelTime;
		timerContinuous = 0;
		timeOver = false;
		bombTime = false;
		frozenTime = false;
		frozenTimer = 0;
		greatShotAllowed = false;
		greatShotCounter = 0;
		greatShotTimer = timer;
		desireScore = GameManager.currentScore;
		allowShot = true;
		playing = true;
	}

	// Runs before every Update of the frame: a bomb set during one frame is seen by the Updates of
	// the next, then cleared.
	void FixedUpdate () {
		if (bombTime && bombSeen) bombTime = false;
		bombSeen = bombTime;
	}

	void Update () {
		if (!playing) return;

		timer -= Time.deltaTime;
		timerContinuous += Time.deltaTime;
		if (timer <= 0) {
			timer = 0;
			timeOver = true;
		}

		if (frozenTime && (frozenTimer += Time.deltaTime) >= frozenTimeLength) {
			frozenTime = false;
			frozenTimer = 0;
		}

		if (timeOver || !Gibson.alive) {
			playing = false;
			GameManager.currentScore = desireScore;
		}
	}

	public static bool IsPlaying () {
		return playing;
	}
}
