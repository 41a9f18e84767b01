/*
 * Spawns enemies on a timer at random points inside four edge areas, choosing each enemy's type
 * from odds that change with Simulator.timerContinuous. Start measures the four area objects into
 * integer rects and schedules two repeating calls: UpdateEnemiesPercent rewrites the cumulative
 * type limits every 10 seconds, and Generate reads them every 5 seconds. The static enemies_alive
 * count, raised here on each spawn, caps how many enemies Generate adds.
 */
using UnityEngine;

[System.Serializable]
public class EnemyManager : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance; Generate stops spawning once this reaches max_enemies_alive.
	/// </summary>
	public static int enemies_alive;
	public static int max_enemies_alive = 4;
	//Geometry.
	public GameObject enemyGenerationAreaTop;
	public GameObject enemyGenerationAreaBottom;
	public GameObject enemyGenerationAreaLeft;
	public GameObject enemyGenerationAreaRight;
	//Gameobject.
	public GameObject enemyGyro;
	public GameObject enemyCapsule;
	public GameObject enemyCube;
	public GameObject enemyTeleport;
	public GameObject enemyRotation;
	public GameObject enemyShot;
	//Floats.
	float topAreaTopY;
	float topAreaBottomY;
	float topAreaLeftX;
	float topAreaRightX;
	float bottomAreaTopY;
	float bottomAreaBottomY;
	float bottomAreaLeftX;
	float bottomAreaRightX;
	//Rect.
	RectOffset zoneT;
	RectOffset zoneB;
	RectOffset zoneL;
	RectOffset zoneR;
	//Integer.
	int capsPercentLimit;
	int cubePercentLimit;
	int telePercentLimit;
	int gyroPercentLimit;
	int rotaPercentLimit;
	int shotPercentLimit;
	//ExternalReferences.
	public Transform target;

	void Start () 
	{
		// Run once now so the limits are set before the first Generate call two seconds later.
		UpdateEnemiesPercent ();
		enemies_alive = 0;
		InvokeRepeating ("Generate",2,5);
		InvokeRepeating ("UpdateEnemiesPercent",2,10);
		//Asignacion de valores a los rects.
		//Top.
		zoneT = new RectOffset(); 
		zoneB = new RectOffset();
		zoneL = new RectOffset();
		zoneR = new RectOffset();
		// Bounds are truncated to int and read only once. top holds the lower y and bottom the
		// higher y, so Random.Range(top, bottom) in Generate picks upward, and being an integer
		// Range it never returns the bottom value.
		zoneT.top 	  =	(int)enemyGenerationAreaTop.renderer.bounds.min.y;
		zoneT.bottom  =	(int)enemyGenerationAreaTop.renderer.bounds.max.y;
		zoneT.left    =	(int)enemyGenerationAreaTop.renderer.bounds.min.x;
		zoneT.right   =	(int)enemyGenerationAreaTop.renderer.bounds.max.x;
		//Bottom.
		zoneB.top 	  =	(int)enemyGenerationAreaBottom.renderer.bounds.min.y;
		zoneB.bottom  =	(int)enemyGenerationAreaBottom.renderer.bounds.max.y;
		zoneB.left    =	(int)enemyGenerationAreaBottom.renderer.bounds.min.x;
		zoneB.right   =	(int)enemyGenerationAreaBottom.renderer.bounds.max.x;
		//Left.
		zoneL.top 	  =	(int)enemyGenerationAreaLeft.renderer.bounds.min.y;
		zoneL.bottom  =	(int)enemyGenerationAreaLeft.renderer.bounds.max.y;
		zoneL.left    =	(int)enemyGenerationAreaLeft.renderer.bounds.min.x;
		zoneL.right   =	(int)enemyGenerationAreaLeft.renderer.bounds.max.x;
		//Right.
		zoneR.top 	  =	(int)enemyGenerationAreaRight.renderer.bounds.min.y;
		zoneR.bottom  =	(int)enemyGenerationAreaRight.renderer.bounds.max.y;
		zoneR.left    =	(int)enemyGenerationAreaRight.renderer.bounds.min.x;
		zoneR.right   =	(int)enemyGenerationAreaRight.renderer.bounds.max.x;
	}

	void Generate ()
	{
		if (Simulator.IsPlaying ()) {			
			// Tries 2 spawns at timer 0, plus one more per 100 timer units. The else-break below
			// ends the loop at the cap, so one call adds at most max_enemies_alive minus
			// enemies_alive enemies.
			for (int i = 0; i < 2+Simulator.timerContinuous/100; i++)
			if (enemies_alive < max_enemies_alive) {
				enemies_alive++;
				int rndPercentType = UnityEngine.Random.Range(0,100);
				GameObject type;
				// Limits are cumulative bounds on a 0-99 roll, checked in this order; a limit of 0
				// never matches, so that type is skipped. For the 40-50 window (caps 10, gyro 50,
				// rota 100), rolls 0-9 give a capsule, 10-49 a gyro and 50-99 a rotation enemy.
				// Anything unmatched falls through to the shot enemy.
				if (rndPercentType < capsPercentLimit) type = enemyCapsule;
				else if(rndPercentType < cubePercentLimit) type = enemyCube;
				else if(rndPercentType < telePercentLimit) type = enemyTeleport;
				else if(rndPercentType < gyroPercentLimit) type = enemyGyro;
				else if(rndPercentType < rotaPercentLimit) type = enemyRotation;
				else type = enemyShot;

				// A 0-19 roll weights the areas: 0-7 top (40%), 8-9 bottom (10%), 10-14 left (25%)
				// and 15-19 right (25%).
				int rndZone = UnityEngine.Random.Range (0,20);
				Vector3 position;
				if (rndZone < 8)
				{
					position = new Vector3 (UnityEngine.Random.Range(zoneT.left,zoneT.right),UnityEngine.Random.Range(zoneT.top,zoneT.bottom),0);
					// type is overwritten with the spawned clone, so the LookAt lookup below acts
					// on the instance and not the prefab.
					type = (GameObject) Instantiate(type,position,Quaternion.identity);			
				}
				else if (rndZone < 10)
				{
					position = new Vector3 (UnityEngine.Random.Range(zoneB.left,zoneB.right),UnityEngine.Random.Range(zoneB.top,zoneB.bottom),0);
					type = (GameObject) Instantiate(type,position,Quaternion.identity);	
				}
				else if (rndZone < 15)
				{
					position = new Vector3 (UnityEngine.Random.Range(zoneL.left,zoneL.right),UnityEngine.Random.Range(zoneL.top,zoneL.bottom),0);
					type = (GameObject) Instantiate(type,position,Quaternion.identity);	
				}
				else
				{
					position = new Vector3 (UnityEngine.Random.Range(zoneR.left,zoneR.right),UnityEngine.Random.Range(zoneR.top,zoneR.bottom),0);
					type = (GameObject) Instantiate(type,position,Quaternion.identity);	
				}
				// Gives the spawned enemy this manager's target when it has a LookAt component.
				LookAt theScript = (LookAt)type.GetComponent(typeof(LookAt));
				if (theScript != null)
					theScript.target=target;		
				else print("es null");
			}	
			else break;
		}
	}
	void UpdateEnemiesPercent ()
	{
		float timer = Simulator.timerContinuous;
		// Zeroing first makes every type not set in the chosen window drop out of the roll.
		capsPercentLimit = 0;
		cubePercentLimit = 0;
		telePercentLimit = 0;
		gyroPercentLimit = 0;
		rotaPercentLimit = 0;
		shotPercentLimit = 0;

		if (timer<30) //0-30
			capsPercentLimit = 100;
		else if (timer<40) //30-40
		{
			capsPercentLimit = 30;
			rotaPercentLimit = 100;
		}else if (timer<50) //40-50
		{
			capsPercentLimit = 10;
			rotaPercentLimit = 100;
			gyroPercentLimit = 50;
		}else if (timer<90) //50-90
		{
			capsPercentLimit = 70;
			cubePercentLimit = 100;
		}else if (timer<110) //90-110
		{
			capsPercentLimit = 20;
			cubePercentLimit = 95;
			telePercentLimit = 100;
		}
		else if (timer<140) //110-140
		{
			capsPercentLimit = 70;
			telePercentLimit = 100;
		}
		else if (timer<170) //140-170
		{
			capsPercentLimit = 10;
			telePercentLimit = 100;
		}
		else if (timer<200) //170-200
		{
			gyroPercentLimit = 100;
			telePercentLimit = 60;
		}
		else if (timer<230) //200-230
		{
			capsPercentLimit = 25;
			cubePercentLimit = 50;
			gyroPercentLimit = 100;
		}
		else if (timer<260) //230-260
		{
			capsPercentLimit = 50;
			shotPercentLimit = 100;
		}
		else if (timer<290) //260-290
		{
			capsPercentLimit = 30;
			cubePercentLimit = 50;
			shotPercentLimit = 100;
		}
		else
		{
			// From timer 290 on, each type gets about 17 of the 100 rolls.
			capsPercentLimit = 17;
			cubePercentLimit = 34;
			telePercentLimit = 51;
			gyroPercentLimit = 68;
			rotaPercentLimit = 85;
			shotPercentLimit = 100;
		}
	}
}
