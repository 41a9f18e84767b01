/*
 * Holds one AudioSource and clip list in static fields, so any code can play a sound by id through
 * Play. Awake copies the inspector clips and plays every clip once while the source is muted at
 * volume 0. It then schedules MuteOff after the longest clip's length, truncated to whole seconds.
 * Until MuteOff runs, AreSoundsLoaded returns false.
 */
using System;
using UnityEngine;


[Serializable()]
public class EffectManager : MonoBehaviour {
	
	/// <summary>
	/// Sound ids are used directly as indexes into audioClips, so each id must match the clip order
	/// in auxAudioClips.
	/// </summary>
	[NonSerialized]
	public static int SFX_SHOT = 1;
	[NonSerialized]
	public static int SFX_ENEMY_EXPLOSION = 2;
	[NonSerialized]
	public static int SFX_IMPACT_ARMORED = 3;
	[NonSerialized]
	public static int SFX_IMPACT_DAMAGE = 4;
	[NonSerialized]
	public static int SFX_SHOT_POWER = 5;
	[NonSerialized]
	public static int SFX_GET_ITEM = 6;
	[NonSerialized]
	public static int SFX_ACHIEVEMENT = 7;
	[NonSerialized]
	public static int SFX_ITEM_FREEZE = 8;
	[NonSerialized]
	public static int SFX_ITEM_TIME = 9;
	[NonSerialized]
	public static int SFX_ITEM_GRENADE = 10;
	[NonSerialized]
	public static int SFX_DIE = 11;
	[NonSerialized]
	public static int SFX_WARNING = 12;
	[NonSerialized]
	public static int SFX_BRIEFING;
	[NonSerialized]
	public static bool isSoundEnabled = true;
	[NonSerialized]
	public static bool areSoundsLoaded;
	
	[NonSerialized]
	public static AudioClip[] audioClips;
	public AudioClip[] auxAudioClips;
	[NonSerialized]
	public static AudioSource audioSource;
	
	
	public void Awake () {
		// Preparando som
		gameObject.AddComponent(typeof(AudioSource));
		EffectManager.audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		
		// Criando array de Clips com o total de audios carregados
		EffectManager.audioClips = new AudioClip[auxAudioClips.Length];
		
		// Preparando audios;
		EffectManager.audioSource.volume = 0;
		this.audio.mute = true;
		EffectManager.areSoundsLoaded = false;
		
		int maxLength = 0;
		
		// Buscando audios
		for(int i = 0; i < auxAudioClips.Length; i++){
			EffectManager.audioClips[i] = auxAudioClips[i];
			maxLength = (int)Mathf.Max(maxLength, EffectManager.audioClips[i].length);
			
			// Clears the inspector slot once the clip has been copied into the static array.
			auxAudioClips[i] = null;
			
			Play(i);
		}
		
		// Ativando volume do som após um tempo.
		Invoke("MuteOff", maxLength);
	}
	
	
	public void Start () {
		
	}
	
	
	/// <summary>
	/// Does nothing while isSoundEnabled is false; an id outside the array length throws
	/// IndexOutOfRangeException.
	/// </summary>
	static public void Play(int soundId){
		
		if(isSoundEnabled) EffectManager.audioSource.PlayOneShot(EffectManager.audioClips[soundId]);
	}
	
	
	static public bool AreSoundsLoaded(){
		return EffectManager.areSoundsLoaded;
	}
	
	
	public void MuteOff(){
		this.audio.mute = false;
		EffectManager.areSoundsLoaded = true;
		EffectManager.audioSource.volume = 1;
		auxAudioClips = null;
	}
}
