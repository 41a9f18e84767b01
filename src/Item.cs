/*
 * Moves a pickup and applies its effect when shot. Each frame it faces a fixed point with its x
 * rotation forced to 90. It moves down while Simulator is playing, stands still otherwise, and
 * moves up once the player is dead or time is over. Gibson.CheckShot calls Explosion, which
 * chooses the effect by tag.
 */
using UnityEngine;

using System;



[Serializable()]
public class Item : MonoBehaviour
{
	public GameObject FX_Explosion;
	public float defaultSpeed;
	public UnityEngine.TextMesh scoreUp;
	
	private UnityEngine.Transform thisTransform;
	private int type;
	/// <summary>
	/// Truncated from defaultSpeed in Start: 2.7 becomes 2, and any value from 0 up to but not
	/// including 1 becomes 0, so the item does not move.
	/// </summary>
	private short currentSpeed;
	private UnityEngine.Vector3 pointToLook;
	
	public virtual void Start()
	{
		currentSpeed = ((short) defaultSpeed);
		thisTransform = transform;
		pointToLook = new UnityEngine.Vector3(-4.5f, 1.2f, -7.3f);
	}
	
	public virtual void Update()
	{
		transform.LookAt(pointToLook);
		// LookAt sets all three angles; only x is then overridden, keeping the y and z that face
		// pointToLook.
		UnityEngine.Vector3 angles = transform.eulerAngles;
		angles.x = 90;
		transform.eulerAngles = angles;

		if (Gibson.alive && !Simulator.timeOver)
		{
			if (Simulator.IsPlaying())
				thisTransform.Translate((-UnityEngine.Vector3.up * UnityEngine.Time.deltaTime) * currentSpeed, UnityEngine.Space.World);
		}
		else
			thisTransform.Translate((UnityEngine.Vector3.up * UnityEngine.Time.deltaTime) * currentSpeed, UnityEngine.Space.World);
	}
	
	public virtual void Explosion()
	{
		// The score text is spawned for every tag, but only the four known tags set its text and
		// destroy the item. Destroy takes effect after this frame, so the Simulator updates after
		// it still run.
		UnityEngine.TextMesh scoreText = (UnityEngine.TextMesh) UnityEngine.Object.Instantiate(scoreUp, new UnityEngine.Vector3(transform.position.x, transform.position.y, (-0.5f)), scoreUp.transform.rotation);
		
		if (transform.tag == "item_shot")
		{
			EffectManager.Play(EffectManager.SFX_GET_ITEM);
			UnityEngine.Object.Instantiate(FX_Explosion, transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);

			// Only item_shot allows a great shot; clock, freeze and bomb instead add 10 to
			// Simulator.timer.
			Simulator.greatShotAllowed = true;
			Simulator.greatShotCounter += 1;
			
			scoreText.text = TextLibrary.GetString(TextLibrary.TEXT_SHOT_POWER);
		}
		else if (transform.tag == "item_clock")
		{
			EffectManager.Play(EffectManager.SFX_ITEM_TIME);
			UnityEngine.Object.Instantiate(FX_Explosion, transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
			
			Simulator.greatShotCounter += 1;
			Simulator.timer += 10;
			
			scoreText.text = TextLibrary.GetString(TextLibrary.TEXT_CLOCK);
		}
		else if (transform.tag == "item_freez")
		{
			EffectManager.Play(EffectManager.SFX_ITEM_FREEZE);
			UnityEngine.Object.Instantiate(FX_Explosion, transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
			
			Simulator.greatShotCounter += 1;
			Simulator.timer += 10;
			
			scoreText.text = TextLibrary.GetString(TextLibrary.TEXT_FREEZ);
			Simulator.frozenTime = true;
		}
		else if (transform.tag == "item_bomb")
		{
			EffectManager.Play(EffectManager.SFX_ITEM_GRENADE);
			UnityEngine.Object.Instantiate(FX_Explosion, transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(gameObject);
			
			Simulator.greatShotCounter += 1;
			Simulator.timer += 10;
			
			scoreText.text = TextLibrary.GetString(TextLibrary.TEXT_BOMB);
			Simulator.bombTime = true;
			
		}
	}
	
	public virtual void OnBecameInvisible()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}
