/*
 * Drives the player's gun. When Fire1 is released, a ray from the camera finds an aim point, which
 * is turned into one of sixteen angle sectors; the model then turns left or right and plays the
 * matching shot clip. ShotFlash and ShotFlash2 fire a shot by showing a muzzle flash and calling
 * CheckShot. CheckShot casts a second ray from aimOrigin toward the stored aimPoint, draws a brief
 * tracer, makes the hit item, enemy or projectile explode and updates Simulator's counters. Normal
 * mode (SetFlash1) and power mode (SetFlash2) share onShotPower, and UpdatShotPower returns to
 * normal after shotPowerMaxCounter power shots. Contact with an enemy layer kills the player and
 * clears the static alive flag.
 */
using UnityEngine;

using System;



[Serializable()]
public class Gibson : MonoBehaviour
{
	/// <summary>
	/// Facing values stored in horizontalDirection; ApplyRotation turns DIR_LEFT into a yaw of -90
	/// and any other value into +90.
	/// </summary>
	[NonSerialized]
	public static int DIR_LEFT = 0;
	[NonSerialized]
	public static int DIR_RIGHT = 1;
	/// <summary>
	/// Values for currentAnimation, recording which aim pose the last tap chose; ANIM_CROUCH has no
	/// initializer, so it is 0.
	/// </summary>
	[NonSerialized]
	public static int ANIM_AIM_TOP = 1;
	[NonSerialized]
	public static int ANIM_AIM_UP_67 = 2;
	[NonSerialized]
	public static int ANIM_AIM_UP_45 = 3;
	[NonSerialized]
	public static int ANIM_AIM_UP_22 = 4;
	[NonSerialized]
	public static int ANIM_AIM_CENTER = 5;
	[NonSerialized]
	public static int ANIM_AIM_DOWN_67 = 6;
	[NonSerialized]
	public static int ANIM_AIM_DOWN_45 = 7;
	[NonSerialized]
	public static int ANIM_AIM_DOWN_22 = 8;
	[NonSerialized]
	public static int ANIM_TURN_TO_TOP = 9;
	[NonSerialized]
	public static int ANIM_TURN_TO_BOTTOM = 10;
	[NonSerialized]
	public static int ANIM_TURN_TO_OTHER_SIDE = 11;
	[NonSerialized]
	public static int ANIM_TURN_TO_OTHER_SIDE_ROTATE = 12;
	[NonSerialized]
	public static int ANIM_AIM_BOTTOM = 13;
	[NonSerialized]
	public static int ANIM_CROUCH;
	/// <summary>
	/// Sector ids returned by GetSectorToAim. LEFT_ ids 1 to 7 and RIGHT_ ids 9 to 15 choose a
	/// facing in GetSectorToAimDirection, while TOP (8) and BOTTOM keep the current facing.
	/// </summary>
	[NonSerialized]
	public static int AIM_ANGLE_LEFT_DOWN_67 = 1;
	[NonSerialized]
	public static int AIM_ANGLE_LEFT_DOWN_45 = 2;
	[NonSerialized]
	public static int AIM_ANGLE_LEFT_DOWN_22 = 3;
	[NonSerialized]
	public static int AIM_ANGLE_LEFT_CENTER = 4;
	[NonSerialized]
	public static int AIM_ANGLE_LEFT_UP_67 = 5;
	[NonSerialized]
	public static int AIM_ANGLE_LEFT_UP_45 = 6;
	[NonSerialized]
	public static int AIM_ANGLE_LEFT_UP_22 = 7;
	[NonSerialized]
	public static int AIM_ANGLE_TOP = 8;
	[NonSerialized]
	public static int AIM_ANGLE_RIGHT_UP_67 = 9;
	[NonSerialized]
	public static int AIM_ANGLE_RIGHT_UP_45 = 10;
	[NonSerialized]
	public static int AIM_ANGLE_RIGHT_UP_22 = 11;
	[NonSerialized]
	public static int AIM_ANGLE_RIGHT_CENTER = 12;
	[NonSerialized]
	public static int AIM_ANGLE_RIGHT_DOWN_67 = 13;
	[NonSerialized]
	public static int AIM_ANGLE_RIGHT_DOWN_45 = 14;
	[NonSerialized]
	public static int AIM_ANGLE_RIGHT_DOWN_22 = 15;
	[NonSerialized]
	public static int AIM_ANGLE_BOTTOM;
	/// <summary>
	/// True while power mode is on; being static, every instance shares it. SetFlash2 sets it,
	/// SetFlash1 clears it, and ShotFlash, CheckShot and UpdatShotPower read it.
	/// </summary>
	[NonSerialized]
	public static bool onShotPower = false;
	/// <summary>
	/// Reset in Start; the streak logic in CheckShot and Item works on Simulator's own greatShot
	/// fields, not on these.
	/// </summary>
	[NonSerialized]
	public static bool allowGreatShot = false;
	[NonSerialized]
	public static int greatShotCounter = 0;
	[NonSerialized]
	public static float greatShotTimer = 0;
	/// <summary>
	/// Static life flag set in Start and cleared by OnCollisionEnter; Update, ShotFlash, ShotFlash2
	/// and Item.Update all check it.
	/// </summary>
	[NonSerialized]
	public static bool alive;

	
	public UnityEngine.GUITexture machineGunTexture;
	public UnityEngine.GUITexture shotPowerTexture;
	public UnityEngine.GUIText shotPowerText;
	public UnityEngine.Transform eyes;
	public UnityEngine.Transform aimOrigin;
	public UnityEngine.GameObject aimTarget;
	public UnityEngine.ParticleEmitter particlesCab;
	public UnityEngine.GameObject FX_wave;
	public UnityEngine.GameObject planeLight;
	
	/// <summary>
	/// Shot tracer fetched in Start; CheckShot enables and positions it, and DeactivateLine hides
	/// it 0.02 s later.
	/// </summary>
	private UnityEngine.LineRenderer lineRenderer;
	private int currentAnimation;
	private UnityEngine.Transform thisTransform;
	private UnityEngine.Transform gun;
	private UnityEngine.Transform gun2;
	private UnityEngine.GameObject shotFlash;
	private UnityEngine.GameObject shotFlash2;
	/// <summary>
	/// Last tap hit point flattened to z = 0. It is kept when a tap misses the aim layer, so later
	/// shots reuse it, and it is the zero vector until the first hit.
	/// </summary>
	private UnityEngine.Vector3 aimPoint;
	private int horizontalDirection;
	/// <summary>
	/// Layer mask for the shot raycast in CheckShot; the branches there handle layers 14, 10, 15
	/// and 13, and a hit on any other layer is treated as a miss.
	/// </summary>
	private int shotLayersAvailables = 58880;
	/// <summary>
	/// Power shots allowed per power mode (10, set in Start) and the number used so far; ShotFlash2
	/// counts up, and UpdatShotPower ends power mode when the count reaches the max.
	/// </summary>
	private int shotPowerMaxCounter;
	private int shotPowerCounter;
	/// <summary>
	/// Makes Update play pull_out only on the first frame the game allows shooting.
	/// </summary>
	private bool firstAnimation = false;
	
	/// <summary>
	/// Finds both guns by child name and takes each gun's child at index 1 as its flash, so each
	/// gun needs at least two children; both flashes and gun2 start hidden.
	/// </summary>
	public virtual void Start()
	{
		horizontalDirection = DIR_LEFT;

		thisTransform = transform;
		gun = thisTransform.Find("gun");
		shotFlash = gun.GetChild(1).gameObject;
		gun2 = thisTransform.Find("gun2");
		shotFlash2 = gun2.GetChild(1).gameObject;
		
		shotFlash.SetActiveRecursively(false);
		shotFlash2.SetActiveRecursively(false);
		
		gun2.gameObject.SetActiveRecursively(false);
		
		shotPowerText.font = FontsManager.fonts[FontsManager.FONT_A];
		// Maps whichever aim clip is playing to currentAnimation before the aim_67 clip is set to
		// speed 0.
		CheckCurrentAnimation();
		animation["aim_67"].speed = 0;
		
		particlesCab.emit = false;
		
		lineRenderer = (LineRenderer) transform.GetComponent("LineRenderer");
		allowGreatShot = false;
		greatShotCounter = 0;
		greatShotTimer = 0;
		
		alive = true;
		shotPowerMaxCounter = 10;
		shotPowerCounter = 0;
		onShotPower = false;
		// Cycles through both modes: power mode with one ShotFlash2, then normal mode with one
		// ShotFlash. SetFlash1 zeros shotPowerCounter again and leaves normal mode on, and because
		// Simulator.shots and the success counters are zeroed below, any shot CheckShot counted
		// here is discarded.
		DeactivateLine();
		SetFlash2();
		ShotFlash2();
		SetFlash1();
		ShotFlash();
		shotPowerTexture.enabled = true;
		animation.Play("idle");
		firstAnimation = false;
		Simulator.shots = 0;
		Simulator.shotsSucces = 0;
		Simulator.itemsSucces = 0;
	}
	
	public virtual void Update()
	{
		// Taps are read only while Simulator allows shooting and is playing, time is not over and
		// the player is alive.
		if ((Simulator.allowShot && Simulator.IsPlaying()) && !Simulator.timeOver && alive)
		{
			if (!firstAnimation)
			{
				animation.Play("pull_out");
				firstAnimation = true;
			}
			
			// Aiming happens on release of Fire1; without a hit on the aim layer, the shot keeps
			// the old aimPoint and facing.
			if (Input.GetButtonUp("Fire1"))
			{
				UnityEngine.RaycastHit aimHit = new UnityEngine.RaycastHit();
				bool animCompleted;
				int sectorToAim = 0;
				int aimDirection = horizontalDirection;
				
				
				
				// Mask 256 is layer 8 only. The tap must land on a collider in that layer to set
				// an aim point. If it misses, sectorToAim stays 0, which is AIM_ANGLE_BOTTOM, on the same side.
				if ((UnityEngine.Physics.Raycast(UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition), out aimHit, float.PositiveInfinity, 256 )))
				{
					aimPoint = new UnityEngine.Vector3(aimHit.point.x, aimHit.point.y, 0);
					UnityEngine.Vector3 aimVector = new UnityEngine.Vector3(aimPoint.x - eyes.position.x, aimPoint.y - eyes.position.y, 0);
					// Vector3.Angle between the eye-to-target vector and world right gives 0 to
					// 180, and the sign of the vertical offset extends this to -180 to 180
					// (Mathf.Sign gives +1 for zero). Example: a target 1 left and 1 above the
					// eyes gives 135, which GetSectorToAim puts in (123, 144],
					// AIM_ANGLE_RIGHT_UP_45, whose facing is DIR_RIGHT.
					float aimAngle = UnityEngine.Vector3.Angle(aimVector, UnityEngine.Vector3.right) * UnityEngine.Mathf.Sign(aimPoint.y - eyes.position.y);
					float roundedAngle = UnityEngine.Mathf.Round(aimAngle);
					sectorToAim = GetSectorToAim(((int) roundedAngle));
					aimDirection = GetSectorToAimDirection(sectorToAim);
				}
				
				// animCompleted becomes true when a turn clip is started below. The shot clip is
				// then queued with CompleteOthers so it plays after the turn; otherwise it
				// replaces the current clip at once.
				animCompleted = false;
				
				// Leaving the top pose first plays turn_zenith backwards from its last frame.
				if (currentAnimation == ANIM_AIM_TOP)
				{
					animCompleted = true;
					animation["turn_zenith"].time = animation["turn_zenith"].length;
					animation["turn_zenith"].speed = -1;
					animation.Play("turn_zenith");
				}
				
				// A change of side plays turn_180_mod at 2.5x speed and stores the new side; on
				// the same side, ApplyRotation sets the yaw at once.
				if (aimDirection != horizontalDirection)
				{
					animCompleted = true;
					animation["turn_180_mod"].speed = 2.5f;
					animation.Play("turn_180_mod");
					horizontalDirection = aimDirection;
				}
				else{ ApplyRotation(); }
				
				// Left and right sectors at the same elevation share one clip name, "shot_" plus
				// the angle, and one ANIM_ value; the side comes only from the rotation set above.
				if (sectorToAim == AIM_ANGLE_LEFT_DOWN_67)
				{
					if (!animCompleted) { animation.Play("shot_" + (-67)); }
					else { animation.PlayQueued("shot_" + (-67), QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_DOWN_67;
					
				}
				else if (sectorToAim == AIM_ANGLE_LEFT_DOWN_45)
				{
					if (!animCompleted) { animation.Play("shot_" + (-45)); }
					else { animation.PlayQueued("shot_" + (-45), QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_DOWN_45;
					
				}
				else if (sectorToAim == AIM_ANGLE_LEFT_DOWN_22)
				{
					if (!animCompleted) { animation.Play("shot_" + (-22)); }
					else { animation.PlayQueued("shot_" + (-22), QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_DOWN_22;
					
				}
				else if (sectorToAim == AIM_ANGLE_LEFT_CENTER)
				{
					if (!animCompleted) { animation.Play("shot_" + 0); }
					else { animation.PlayQueued("shot_" + 0, QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_CENTER;
					
				}
				else if (sectorToAim == AIM_ANGLE_LEFT_UP_67)
				{
					if (!animCompleted) { animation.Play("shot_" + 67); }
					else { animation.PlayQueued("shot_" + 67, QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_UP_67;
					
				}
				else if (sectorToAim == AIM_ANGLE_LEFT_UP_45)
				{
					if (!animCompleted) { animation.Play("shot_" + 45); }
					else { animation.PlayQueued("shot_" + 45, QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_UP_45;
					
				}
				else if (sectorToAim == AIM_ANGLE_LEFT_UP_22)
				{
					if (!animCompleted) { animation.Play("shot_" + 22); }
					else { animation.PlayQueued("shot_" + 22, QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_UP_22;
					
				}
				else if (sectorToAim == AIM_ANGLE_RIGHT_DOWN_67)
				{
					if (!animCompleted) { animation.Play("shot_" + (-67)); }
					else { animation.PlayQueued("shot_" + (-67), QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_DOWN_67;
					
				}
				else if (sectorToAim == AIM_ANGLE_RIGHT_DOWN_45)
				{
					if (!animCompleted) { animation.Play("shot_" + (-45)); }
					else { animation.PlayQueued("shot_" + (-45), QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_DOWN_45;
					
				}
				else if (sectorToAim == AIM_ANGLE_RIGHT_DOWN_22)
				{
					if (!animCompleted) { animation.Play("shot_" + (-22)); }
					else { animation.PlayQueued("shot_" + (-22), QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_DOWN_22;
					
				}
				else if (sectorToAim == AIM_ANGLE_RIGHT_CENTER)
				{
					if (!animCompleted) { animation.Play("shot_" + 0); }
					else { animation.PlayQueued("shot_" + 0, QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_CENTER;
					
				}
				else if (sectorToAim == AIM_ANGLE_RIGHT_UP_67)
				{
					if (!animCompleted) { animation.Play("shot_" + 67); }
					else { animation.PlayQueued("shot_" + 67, QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_UP_67;
					
				}
				else if (sectorToAim == AIM_ANGLE_RIGHT_UP_45)
				{
					if (!animCompleted) { animation.Play("shot_" + 45); }
					else { animation.PlayQueued("shot_" + 45, QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_UP_45;
					
				}
				else if (sectorToAim == AIM_ANGLE_RIGHT_UP_22)
				{
					if (!animCompleted) { animation.Play("shot_" + 22); }
					else { animation.PlayQueued("shot_" + 22, QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_UP_22;
					
				}
				else if (sectorToAim == AIM_ANGLE_BOTTOM)
				{
					if (!animCompleted) { animation.Play("shot_" + (-90)); }
					else { animation.PlayQueued("shot_" + (-90), QueueMode.CompleteOthers); }
					
					currentAnimation = ANIM_AIM_BOTTOM;
					
				}
				else if (sectorToAim == AIM_ANGLE_TOP)
				{
					if (currentAnimation != ANIM_AIM_TOP)
					{
						animation["turn_zenith"].speed = 4;
						animation.Play("turn_zenith");
						Invoke("ApplyRotation", 1);
						animation.PlayQueued("shot_90", QueueMode.CompleteOthers);
					}
					else { animation.Play("shot_90"); }
					
					currentAnimation = ANIM_AIM_TOP;
				}
			}
			
			// Runs on every allowed frame, not only on taps, so power mode ends on the first
			// Update after the counter reaches the max.
			UpdatShotPower();
		}
	}
	
	public virtual void FixedUpdate()
	{
	}
	
	/// <summary>
	/// Checks the clips in this order and takes the first one playing; with none playing, the
	/// result is ANIM_AIM_CENTER.
	/// </summary>
	public virtual void CheckCurrentAnimation()
	{
		if (animation.IsPlaying("aim_-67"))   { currentAnimation = ANIM_AIM_DOWN_67; }
		else if (animation.IsPlaying("aim_-22")) { currentAnimation = ANIM_AIM_DOWN_22; }
		else if (animation.IsPlaying("aim_0"))   { currentAnimation = ANIM_AIM_CENTER; }
		else if (animation.IsPlaying("aim_67"))   { currentAnimation = ANIM_AIM_UP_67; }
		else if (animation.IsPlaying("aim_22"))   { currentAnimation = ANIM_AIM_UP_22; }
		else { currentAnimation = ANIM_AIM_CENTER; }
	}
	
	/// <summary>
	/// Called directly from Update and by name through Invoke, so the method name must match that
	/// string.
	/// </summary>
	public virtual void ApplyRotation()
	{
		if (horizontalDirection == DIR_LEFT) { transform.eulerAngles = new UnityEngine.Vector3(0, -90, 0); }
		else { transform.eulerAngles = new UnityEngine.Vector3(0, 90, 0); }
	}
	
	/// <summary>
	/// Each band is open at its lower end and closed at its upper end: -78 falls in the bottom
	/// band, while -77 gives AIM_ANGLE_LEFT_DOWN_67. The right-center band wraps across ±180,
	/// covering values above 166 or at most -169. Examples: 0 gives LEFT_CENTER, 90 gives TOP, -90
	/// gives BOTTOM and 180 gives RIGHT_CENTER.
	/// </summary>
	public virtual int GetSectorToAim(int aimAngle)
	{
		if (aimAngle > -101 && aimAngle <= -78 ) { return AIM_ANGLE_BOTTOM; } //22 degree limit
		else if (aimAngle > -78 && aimAngle <= -56 ) { return AIM_ANGLE_LEFT_DOWN_67; } //22 degree limit
		else if (aimAngle > -56 && aimAngle <= -34 ) { return AIM_ANGLE_LEFT_DOWN_45; } //22 degree limit
		else if (aimAngle > -34 && aimAngle <= -11 ) { return AIM_ANGLE_LEFT_DOWN_22; } //22 degree limit
		else if (aimAngle > -11 && aimAngle <=  11 ) { return AIM_ANGLE_LEFT_CENTER; } //22 degree limit
		else if (aimAngle >  11 && aimAngle <=  34 ) { return AIM_ANGLE_LEFT_UP_22; } //22 degree limit
		else if (aimAngle >  34 && aimAngle <=  56 ) { return AIM_ANGLE_LEFT_UP_45; } //22 degree limit
		else if (aimAngle >  56 && aimAngle <=  78) { return AIM_ANGLE_LEFT_UP_67; } //22 degree limit
		else if (aimAngle >  78 && aimAngle <= 101) { return AIM_ANGLE_TOP; } //22 degree limit
		else if (aimAngle > 101 && aimAngle <= 123) { return AIM_ANGLE_RIGHT_UP_67; } //22 degree limit
		else if (aimAngle > 123 && aimAngle <= 144) { return AIM_ANGLE_RIGHT_UP_45; } //22 degree limit
		else if (aimAngle > 144 && aimAngle <= 166) { return AIM_ANGLE_RIGHT_UP_22; } //22 degree limit
		else if (aimAngle > 166 || aimAngle <= -169) { return AIM_ANGLE_RIGHT_CENTER; } //22 degree limit
		else if (aimAngle > -169 && aimAngle <= -144) { return AIM_ANGLE_RIGHT_DOWN_22; } //22 degree limit
		else if (aimAngle > -144 && aimAngle <= -123) { return AIM_ANGLE_RIGHT_DOWN_45; } //22 degree limit
		else if (aimAngle > -123 && aimAngle <= -101) { return AIM_ANGLE_RIGHT_DOWN_67; } //22 degree limit
		
		return AIM_ANGLE_BOTTOM;
	}
	
	/// <summary>
	/// Maps the seven LEFT_ sectors to DIR_LEFT and the seven RIGHT_ sectors to DIR_RIGHT. TOP,
	/// BOTTOM or any other value returns the current horizontalDirection, so a vertical shot never
	/// turns the model.
	/// </summary>
	public virtual int GetSectorToAimDirection(int sectorToAim)
	{
		if (sectorToAim == AIM_ANGLE_LEFT_DOWN_67|| sectorToAim == AIM_ANGLE_LEFT_UP_67 || sectorToAim == AIM_ANGLE_LEFT_DOWN_22 || sectorToAim == AIM_ANGLE_LEFT_UP_22 || sectorToAim == AIM_ANGLE_LEFT_DOWN_45 || sectorToAim == AIM_ANGLE_LEFT_UP_45 || sectorToAim == AIM_ANGLE_LEFT_CENTER)
		{
			return DIR_LEFT;
		}
		else if (sectorToAim == AIM_ANGLE_RIGHT_DOWN_67|| sectorToAim == AIM_ANGLE_RIGHT_UP_67 || sectorToAim == AIM_ANGLE_RIGHT_DOWN_22 || sectorToAim == AIM_ANGLE_RIGHT_UP_22 || sectorToAim == AIM_ANGLE_RIGHT_DOWN_45 || sectorToAim == AIM_ANGLE_RIGHT_UP_45 || sectorToAim == AIM_ANGLE_RIGHT_CENTER)
		{
			return DIR_RIGHT;
		}
		return horizontalDirection;
	}
	
	/// <summary>
	/// Called from CheckShot when an item tagged item_shot is hit; it restarts power mode with a
	/// full count even if power mode is already on.
	/// </summary>
	public virtual void ActivateShotPower()
	{
		SetFlash2();
	}
	
	/// <summary>
	/// Example: after ten ShotFlash2 calls, shotPowerCounter is 10, equal to shotPowerMaxCounter,
	/// so the next call switches back to normal mode.
	/// </summary>
	public virtual void UpdatShotPower()
	{
		if (onShotPower && shotPowerCounter >= shotPowerMaxCounter)
		{
			SetFlash1();
		}
	}
	
	/// <summary>
	/// Normal mode: shows gun, hides gun2 and both flashes, swaps the HUD to the shot power texture
	/// without the counter text, zeros the counter and draws a white tracer.
	/// </summary>
	public virtual void SetFlash1()
	{
		animation.Play("pull_out");
		machineGunTexture.enabled = false;
		shotPowerTexture.enabled = true;
		shotPowerText.enabled = false;
		shotPowerCounter = 0;
		onShotPower = false;
		
		gun.gameObject.SetActiveRecursively(true);
		shotFlash.SetActiveRecursively(false);
		gun2.gameObject.SetActiveRecursively(false);
		shotFlash2.SetActiveRecursively(false);
		
		lineRenderer.SetWidth(0.01f, 0);
		lineRenderer.SetColors(UnityEngine.Color.white, UnityEngine.Color.white);
	}
	
	/// <summary>
	/// Power mode, the mirror of SetFlash1: gun2 replaces gun, the machine gun texture and counter
	/// text are shown, and the tracer runs from red to yellow.
	/// </summary>
	public virtual void SetFlash2()
	{
		animation.Play("pull_out");
		shotPowerTexture.enabled = false;
		shotPowerText.enabled = true;
		machineGunTexture.enabled = true;
		shotPowerCounter = 0;
		onShotPower = true;
		// With the counter just zeroed, this shows "x10" when the max is 10.
		shotPowerText.text = "x" + (shotPowerMaxCounter - shotPowerCounter);
		
		shotFlash.SetActiveRecursively(false);
		gun.gameObject.SetActiveRecursively(false);
		gun2.gameObject.SetActiveRecursively(true);
		shotFlash2.SetActiveRecursively(false);
		
		lineRenderer.SetWidth(0.01f, 0);
		lineRenderer.SetColors(UnityEngine.Color.red, UnityEngine.Color.yellow);
	}
	
	/// <summary>
	/// In power mode, the shot is handed to ShotFlash2. In normal mode, it fires only while time
	/// remains and the player is alive, flashing gun's muzzle for 0.02 s and emitting one particle
	/// at gun.
	/// </summary>
	public virtual void ShotFlash()
	{
		if (!onShotPower)
		{
			if (!Simulator.timeOver && alive)
			{
				shotFlash.SetActiveRecursively(true);
				Invoke("DeactiveShotFlash", 0.02f); //0.02
				particlesCab.transform.position = gun.transform.position;
				particlesCab.Emit(1);
				CheckShot();
			}
		}
		else{ ShotFlash2(); }
	}
	
	public virtual void ShotFlash2()
	{
		if (!Simulator.timeOver && alive)
		{
			shotFlash2.SetActiveRecursively(true);
			Invoke("DeactiveShotFlash2", 0.02f); //0.02
			particlesCab.transform.position = gun.transform.position;
			particlesCab.Emit(1);
			// Counts the power shot and shows what is left: after 3 shots with a max of 10, the
			// text reads "x7".
			shotPowerCounter += 1;
			shotPowerText.text = "x" + (shotPowerMaxCounter - shotPowerCounter);
			CheckShot();
		}
	}

	/// <summary>
	/// Does nothing unless Simulator is playing. The ray starts at aimOrigin flattened to z = 0 and
	/// points at the stored aimPoint, so it follows the last successful aim, not the current
	/// pointer. Simulator.shots rises on every shot, while shotsSucces rises only for hits on the
	/// item, enemy, projectile and armored layers.
	/// </summary>
	public virtual void CheckShot()
	{
		if (Simulator.IsPlaying())
		{
			UnityEngine.RaycastHit shotHit = new UnityEngine.RaycastHit();
			UnityEngine.Vector3 shotOrigin = new UnityEngine.Vector3(aimOrigin.transform.position.x, aimOrigin.transform.position.y, 0);
			UnityEngine.Vector3 shotDirection = (aimPoint - shotOrigin).normalized;
			Enemy enemyHit = null;
			lineRenderer.enabled = true;
			planeLight.active = true;
			
			Simulator.shots += 1;
			
			if ((UnityEngine.Physics.Raycast(shotOrigin, shotDirection, out shotHit, float.PositiveInfinity, shotLayersAvailables)))
			{
				lineRenderer.SetPosition(0, shotOrigin);
				lineRenderer.SetPosition(1, shotHit.point);

				if (shotHit.transform.gameObject.layer == 14)//pickup
				{
					Simulator.shotsSucces += 1;
					Simulator.itemsSucces += 1;
					// Counts both a successful shot and an item, then lets the item run its own
					// effect; an item tagged item_shot also turns on power mode here.
					Item itemHit = (Item) shotHit.transform.GetComponent(typeof(Item));
					itemHit.Explosion();
					
					if (shotHit.transform.gameObject.tag == "item_shot")
					{
						ActivateShotPower();
					}
				}
				else if (shotHit.transform.gameObject.layer == 10) //enemy
				{
					Simulator.shotsSucces += 1;
					// The Enemy component is looked up on the hit collider's parent when it has
					// one, otherwise on the collider itself.
					if (shotHit.transform.parent) { enemyHit = (Enemy) shotHit.transform.parent.GetComponent(typeof(Enemy)); }
					else { enemyHit = (Enemy) shotHit.transform.GetComponent(typeof(Enemy)); }
					
					enemyHit.Explosion();
				}
				else if (shotHit.transform.gameObject.layer == 15) //enemy projectile
				{
					Simulator.shotsSucces += 1;

					EnemyProjectile projectileHit = (EnemyProjectile) shotHit.transform.GetComponent(typeof(EnemyProjectile));
					
					projectileHit.Explosion();
				}
				else if (shotHit.transform.gameObject.layer == 13) //layerArmored
				{
					Simulator.shotsSucces += 1;
					if (shotHit.transform.parent) { enemyHit = (Enemy) shotHit.transform.parent.GetComponent(typeof(Enemy)); }
					else { enemyHit = (Enemy) shotHit.transform.GetComponent(typeof(Enemy)); }
					
					// Normal shots only call Armored with the hit point, while power shots make
					// armored enemies explode.
					if (!onShotPower) {
						enemyHit.Armored(shotHit.point);
					} else {
						enemyHit.Explosion();
					}
				}
				else
				{
					// Hits on any other layer count as misses. Only misses play a shot sound here,
					// and they break the streak by zeroing Simulator's greatShot counter and flag
					// and storing the current timer.
					if (!onShotPower)
						EffectManager.Play(EffectManager.SFX_SHOT);
					else
						EffectManager.Play(EffectManager.SFX_SHOT_POWER);
						
					Simulator.greatShotCounter = 0;
					Simulator.greatShotAllowed = false;
					Simulator.greatShotTimer = Simulator.timer;
				}
			}
			else
			{
				if (!onShotPower)
					EffectManager.Play(EffectManager.SFX_SHOT);
				else
					EffectManager.Play(EffectManager.SFX_SHOT_POWER);

				// With nothing hit, the tracer is drawn 100 units along the shot direction.
				lineRenderer.SetPosition(0, shotOrigin);
				lineRenderer.SetPosition(1, shotOrigin + shotDirection * 100);

				Simulator.greatShotCounter = 0;
				Simulator.greatShotAllowed = false;
				Simulator.greatShotTimer = Simulator.timer;
			}
			
			//deactivate shot line after 0.02 seconds
			Invoke("DeactivateLine", 0.02f);
		}
	}
	
	/// <summary>
	/// Invoked by name from CheckShot, as the two flash methods below are from ShotFlash and
	/// ShotFlash2, so these names must match those strings.
	/// </summary>
	private void DeactivateLine()
	{
		lineRenderer.enabled = false;
		planeLight.active = false;
	}
	
	private void DeactiveShotFlash()
	{
		shotFlash.SetActiveRecursively(false);
	}
	
	private void DeactiveShotFlash2()
	{
		shotFlash2.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Contact with an object on layer 10, 13 or 15, the layers CheckShot treats as enemy, armored
	/// and enemy projectile, kills the player: it plays the death sound, spawns a wave effect at
	/// the other object, plays the die clip and shows an interstitial ad.
	/// </summary>
	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		if (!Simulator.timeOver && alive && (null != collision))
		{
			if (collision.gameObject.layer == 10 || collision.gameObject.layer == 13 || collision.gameObject.layer == 15)
			{
				EffectManager.Play(EffectManager.SFX_DIE);
				Instantiate(FX_wave, collision.transform.position, Quaternion.identity);
				animation.Play("die");
				
				AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/0000000000");
				AdMobAndroid.displayInterstital();
				
				// Clearing the static alive flag stops shooting and makes items move up; disabling
				// the component stops Update.
				alive = false;
				enabled = false;
				
				MusicManager.Stop();
			}
		}
	}
}
