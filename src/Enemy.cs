/*
 * Moves one enemy around gibsonPoint (0,1,0), handles its hits and turns its death into score and
 * bonus time on Simulator. Start reads the object's tag into a type and score. It then starts
 * ChangeRefPoint for every enemy, plus a teleport, rotation or shot cycle chosen by type. Update
 * steers along the current direction and pulls the enemy back when it strays more than three units
 * away. Armored decides by type whether a hit runs Explosion, which shares the great-shot combo
 * counters with Simulator.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;


[Serializable()]
public class Enemy : MonoBehaviour {
	
	[NonSerialized]
	private static int TYPE_GYRO = 1;
	[NonSerialized]
	private static int TYPE_CUBE = 2;
	[NonSerialized]
	private static int TYPE_TELE = 3;
	[NonSerialized]
	private static int TYPE_ROTA = 4;
	[NonSerialized]
	private static int TYPE_SHOT = 5;
	/// <summary>
	/// Left at 0; SetEnemyType gives this type to any tag it does not list.
	/// </summary>
	[NonSerialized]
	private static int TYPE_CAPS;
	[NonSerialized]
	private static int TYPE_PROJ = 6;
	[NonSerialized]
	private static int SCORE_GYRO = 15;
	[NonSerialized]
	private static int SCORE_CUBE = 22;
	[NonSerialized]
	private static int SCORE_TELE = 25;
	[NonSerialized]
	private static int SCORE_ROTA = 15;
	[NonSerialized]
	private static int SCORE_SHOT = 30;
	[NonSerialized]
	private static int SCORE_CAPS = 12;
	
	public GameObject FX_Explosion;
	public GameObject FX_Armored;
	public float defaultSpeed;
	public int endured;
	public float mass;
	
	[NonSerialized]
	private static long timerSpeed;
	private int currentEndured;
	
	public TextMesh scoreUp;
	public GameObject shot;
	
	private int type;
	private int score;
	
	private Vector3 refPoint;
	private Vector3 gibsonPoint;
	private Vector3 direction;
	private float distanceToGibson;
	private float currentSpeed;
	private float speedFall;
	private float maxDistanceToGibson;
	
	private Transform thisTransform;
	
	
	public void Start () {
		maxDistanceToGibson = 3;
		// Speed grows with Simulator.timerContinuous, so at 150 it is twice defaultSpeed; the same
		// formula is reapplied after each steering change.
		currentSpeed = defaultSpeed * (1 + (Simulator.timerContinuous / 150));
		gibsonPoint = new Vector3(0,1,0);
		thisTransform = transform;
		
		FollowRandom();
		SetEnemyType();
		SetScore();
		
		if(type == TYPE_CUBE){
			currentEndured = endured;
			transform.Rotate(Vector3.forward * 45, Space.Self);
		}else if(type == TYPE_TELE){
			InvokeRepeating("Teletransport",0,4);
		}else if(type == TYPE_CAPS){
			transform.Rotate(Vector3.right * 90, Space.Self);
		}else if(type == TYPE_ROTA){
			InvokeRepeating("AnimRotation",0,2);
		}else if(type == TYPE_SHOT){
			InvokeRepeating("AnimShot",0,2);
		}
		
		InvokeRepeating("ChangeRefPoint",0,2);
	}
	
	
	public void Update () {
		
		// A teleporter only moves while its idle animation plays, so it stays put through
		// teleport_mod.
		if(type != TYPE_TELE || gameObject.animation.IsPlaying("idle")){
			if(Simulator.bombTime && gameObject){
				Explosion();
			}else if(!Simulator.frozenTime){
				// Se Gibson estiver vivo e o tempo não esteja esgotado
				if (Gibson.alive && !Simulator.timeOver) {
					if (Simulator.IsPlaying())  thisTransform.Translate (direction * Time.deltaTime * currentSpeed, Space.World);
				}else{
					// With Gibson dead or time over, enemies drift upward at 2 units per second.
					thisTransform.Translate (Vector3.up * Time.deltaTime * 2, Space.World);
				}
			}
			Vector3 position = thisTransform.position;
			position.z = 0;
			thisTransform.position = position;
		}
		
		distanceToGibson = Vector3.Distance(gibsonPoint, thisTransform.position);
		
		// Verificando distância de Enemy para Gibson
		if(distanceToGibson > maxDistanceToGibson){
			currentSpeed = defaultSpeed * (1 + (Simulator.timerContinuous / 150));
			refPoint = gibsonPoint;
			direction = (refPoint - thisTransform.position).normalized;
		}
	}
	
	
	
	public void OnCollisionEnter (Collision collision) {
		
		if(collision != null){
			Transform trans = collision.transform;
			if(thisTransform && trans)
			if(trans.gameObject.layer == 10 || trans.gameObject.layer == 13){ // Caso tenha colidido com tiro (P.layer ou D.layer)
				direction = (thisTransform.position - trans.position).normalized;
			}
			currentSpeed = defaultSpeed * (1 + (Simulator.timerContinuous / 150));
		}
	}
	
	
	public void ChangeRefPoint() {
		
		// Random.Range with ints excludes 10, so 0 or 1 out of 0–9 gives a 20% chance of heading
		// for gibsonPoint every 2 seconds. Otherwise the target is a point within ±10 units of it.
		if(Random.Range(0,10) <= 1){
			FollowGibson();
		}else{
			FollowRandom();
		}
		currentSpeed = defaultSpeed * (1 + (Simulator.timerContinuous / 150));
	}
	
	
	public void MoveAwayGibson(){
		direction = (thisTransform.position - gibsonPoint).normalized;
	}
	
	
	public void FollowGibson(){
		refPoint = gibsonPoint;
		direction = (refPoint - thisTransform.position).normalized;
	}
	
	
	public void FollowRandom(){
		float interval = 10;
		refPoint.x = gibsonPoint.x + Random.Range(-interval, interval);
		refPoint.y = gibsonPoint.y + Random.Range(-interval, interval);
		
		direction = (refPoint - thisTransform.position).normalized;
	}
	
	
	public void Armored(Vector3 shotPosition){
		
		EffectManager.Play(EffectManager.SFX_IMPACT_ARMORED);
		Instantiate(FX_Armored, shotPosition, Quaternion.identity);
		MoveAwayGibson();
		
		// Cubes lose one endurance per hit and explode at 0. Rotating and shooting enemies explode
		// only when hit outside their idle animation. Any other type breaks the great-shot combo
		// instead.
		if(type == TYPE_CUBE){
			if ((currentEndured -= 1) <= 0) Explosion();
			else SetCubeAnimation();
		}else if(type == TYPE_ROTA){
			if(!gameObject.animation.IsPlaying("idleRot")) Explosion();
		}else if(type == TYPE_SHOT){
			if(!gameObject.animation.IsPlaying("idleShot")) Explosion();
		}else{
			Simulator.greatShotCounter = 0;
			Simulator.greatShotAllowed = false;
			Simulator.greatShotTimer = Simulator.timer;
		}
	}
	
	
	public void Explosion() {
		
		TextMesh scoreUp;
		float clockUp = 0;
		
		if(type != TYPE_TELE || gameObject.animation.IsPlaying("idle"))
		{
			scoreUp = (TextMesh)Instantiate(this.scoreUp, new Vector3(transform.position.x, transform.position.y, -0.5f), this.scoreUp.transform.rotation);
			
			EffectManager.Play(EffectManager.SFX_ENEMY_EXPLOSION);
			Instantiate(FX_Explosion, transform.position, Quaternion.identity);
			EnemyManager.enemies_alive--;
			// Destroy is deferred to the end of the frame, so the rest of this method still runs.
			Destroy(gameObject);
			
			Simulator.greatShotAllowed = true;
			Simulator.greatShotCounter++;
			
			// Bonus seconds by type: cube 2, gyro 1, rotating 0.8, shooting 3, others 0.6.
			clockUp = 0.6f;
			
			if(type == TYPE_CUBE){
				clockUp = 2;
			}else if(type == TYPE_GYRO){
				clockUp = 1;
			}else if(type == TYPE_ROTA){
				clockUp = 0.8f;
			}else if(type == TYPE_SHOT){
				clockUp = 3;
			}
			
			scoreUp.text = "+" + clockUp + "'";
			
			// Caso o ataque seja rápido e consecutivo dou bonus.
			if(Simulator.greatShotAllowed || Simulator.greatShotTimer - Simulator.timer > 3){
				// The bonus is multiplied by the combo count and rounded to two decimals: a gyro
				// with greatShotCounter at 3 gives 1 × 3 = 3.
				if(Simulator.greatShotCounter > 1){
					clockUp *= Simulator.greatShotCounter;
					clockUp = Mathf.Round(clockUp * 100) / 100;
					scoreUp.text = TextLibrary.GetString(TextLibrary.TEXT_GREAT_SHOT) + "\n+" + clockUp + "'";
				}
			}
		}else{
			EffectManager.Play(EffectManager.SFX_SHOT);
			Simulator.greatShotCounter = 0;
			Simulator.greatShotAllowed = false;
			Simulator.greatShotTimer = Simulator.timer;
		}
		// Score is added on both branches; the mid-teleport branch adds no time because clockUp
		// stays 0.
		Simulator.desireScore += score;
		Simulator.timer += clockUp;
	}
	
	
	public void SetEnemyType(){
		if(thisTransform.tag == "e_gyro"){
			type = TYPE_GYRO;
		}else if(thisTransform.tag == "e_cube"){
			type = TYPE_CUBE;
		}else if(thisTransform.tag == "e_tele"){
			type = TYPE_TELE;
		}else if(thisTransform.tag == "e_rotation"){
			type = TYPE_ROTA;
		}else if(thisTransform.tag == "e_shot"){
			type = TYPE_SHOT;
		}else{
			type = TYPE_CAPS;
		}
	}
	
	public void SetScore(){
		if(type == TYPE_GYRO){
			score = SCORE_GYRO;
		}else if(type == TYPE_CUBE){
			score = SCORE_CUBE;
		}else if(type == TYPE_TELE){
			score = SCORE_TELE;
		}else if(type == TYPE_ROTA){
			score = SCORE_ROTA;
		}else if(type == TYPE_SHOT){
			score = SCORE_SHOT;
		}else{
			score = SCORE_CAPS;
		}
	}
	
	
	public void SetCubeAnimation(){
		// Splits endurance into quarters for the four opening stages. With endured 8 the quarter
		// is 2, so currentEndured 7 picks case 3 (open_0) and 1 picks case 0 (open_3). endured / 4
		// divides integers before the float conversion.
		float refEndured = endured / 4;
		int ref2 = (int)(currentEndured / refEndured);
		Debug.Log("ref " + refEndured + " ref2 " + ref2);
		
		switch (ref2) {
			case 3:
				if (!gameObject.animation.IsPlaying ("open_0")) gameObject.animation.Play ("open_0");
			break;

			case 2:
				if (!gameObject.animation.IsPlaying ("open_1")) gameObject.animation.Play ("open_1");
			break;

			case 1:
				if (!gameObject.animation.IsPlaying ("open_2")) gameObject.animation.Play ("open_2");
			break;

			case 0:
				if (!gameObject.animation.IsPlaying ("open_3")) gameObject.animation.Play ("open_3");
			break;

			default:
			break;
		}
	}
	
	
	public void TeleportIdle () {
		if(animation["teleport_mod"].speed == -1){
			gameObject.animation.Play("idle");
			currentSpeed = defaultSpeed * (1 + (Simulator.timerContinuous / 150));
		}
	}
	
	
	/// <summary>
	/// The teleport_mod speed orders the steps: this method plays it forward (speed 1),
	/// RandomPosition relocates the enemy and plays it backward (speed -1), and TeleportIdle then
	/// returns to idle.
	/// </summary>
	public void Teletransport () {
		// Runs every 4 seconds; Range(0,10) <= 7 gives an 80% chance to start a teleport.
		if(Gibson.alive && !Simulator.timeOver && Random.Range(0,10) <= 7)
		{
			animation["teleport_mod"].time = 0;
			animation["teleport_mod"].speed = 1;
			gameObject.animation.Play("teleport_mod");
		}
	}
	
	
	public void AnimRotation () {
		if(Gibson.alive && !Simulator.timeOver)
		{
			if(animation.IsPlaying("rotation_c")){
				animation.Play("idleRot");
			}else if(Random.Range(0,10) <= 11){
				animation.Play("rotation_c");
			}
		}
	}
	
	
	/// <summary>
	/// Every 2 seconds, ends a running shot_c. Otherwise it has an 80% chance to play shot_c, and
	/// one time in five of those it spawns two shot objects at the enemy.
	/// </summary>
	public void AnimShot(){
		if(animation.IsPlaying("shot_c")){
			animation.Play("idleShot");
		}else if(Gibson.alive && !Simulator.timeOver && Random.Range(0,10) <= 7){
			if(Random.Range(0,10) < 2){
				Instantiate(shot, thisTransform.position, Quaternion.identity);
				Instantiate(shot, thisTransform.position, Quaternion.identity);
			}
			animation.Play("shot_c");
		}
	}
	
	
	public void RandomPosition () {
		if(animation["teleport_mod"].speed == 1)
		{
			animation["teleport_mod"].time = animation["teleport_mod"].length;
			animation["teleport_mod"].speed = -1;
			gameObject.animation.Play("teleport_mod");
			
			float offset = 1.4f;
			Vector3 position = Vector3.zero;
			// Picks a side with even odds, then sets x 1.4 to 2.8 units left or right of
			// gibsonPoint, y within 1.4 of it, and z to 0.
			if(Random.Range(0,2) > 0){
				position.x = Random.Range(gibsonPoint.x - offset, gibsonPoint.x - (2 * offset));
			}else{
				position.x = Random.Range(gibsonPoint.x + offset, gibsonPoint.x + (2 * offset));
			}
			position.y = gibsonPoint.y + Random.Range(-offset, offset);
			thisTransform.position = position;
		}
	}
}
