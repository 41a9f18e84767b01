/*
 * Moves a projectile in a fixed straight line toward a randomly offset point near gibsonPoint,
 * with speed scaled by Simulator.timerContinuous. Start sets the speed and direction once. Update
 * moves it only while playing and not frozen, and explodes it on bomb time, on time over, or when
 * Gibson.alive is false. It is also removed after 40 seconds or when it leaves camera view.
 */
using UnityEngine;

[System.Serializable]
public class EnemyProjectile : MonoBehaviour {

    public GameObject FX_Explosion;

    public float defaultSpeed;
    private Vector3 refPoint;
    private Vector3 gibsonPoint;
    private Vector3 direction;
    private float distanceToGibson;
    private float currentSpeed;
    private Transform thisTransform;

	void Start () {
		// At timer 150 the speed is double defaultSpeed.
		currentSpeed = defaultSpeed*(1+Simulator.timerContinuous/150);
		thisTransform=transform;
		float offset = 0.5f;
		
		// Rolls 0-4 out of 0-9 shift it right and 5-9 shift it left, by half a unit each way.
		if (Random.Range(0,10)<5) 
		{
			Vector3 tempPosition = thisTransform.position;
			tempPosition.x += offset;
			thisTransform.position = tempPosition;
		}
		else
		{
			Vector3 tempPosition = thisTransform.position;

			tempPosition.x -= offset;
			thisTransform.position = tempPosition;
		}
		
		FollowRandom();
		Invoke ("DestroyObject",40);
	}
	
	void Update () 
	{
	    if(Simulator.bombTime && gameObject)
		{ 	
            Explosion();
        }
        else if (!Simulator.frozenTime) 
        {
            if (Gibson.alive && !Simulator.timeOver)
			{
            	if(Simulator.IsPlaying())
            		thisTransform.Translate(direction * Time.deltaTime * currentSpeed, Space.World);
            }
            else 
    		{   
    			Explosion();      
           	}
		}
		// direction can carry a z part, so z is pinned to 0 every frame.
		Vector3 tempPosition = thisTransform.position;
		tempPosition.z = 0;
		thisTransform.position = tempPosition;
	}
	
    void OnCollisionEnter (Collision collision) {
	}
    void FollowRandom () 
	{
		float rndRange = 10;

		refPoint.x = gibsonPoint.x+Random.Range(-rndRange,rndRange);
      	refPoint.y = gibsonPoint.y+Random.Range(-rndRange,rndRange);  
		direction = (refPoint - thisTransform.position).normalized;
    }
    public void Explosion(){
        EffectManager.Play(EffectManager.SFX_ENEMY_EXPLOSION);
        Instantiate (FX_Explosion, transform.position, Quaternion.identity);
        print("----------lo destrullo");
        // Destroy takes effect at the end of the frame, so the Simulator updates below still run.
        Destroy (gameObject);
        Simulator.greatShotAllowed = true;
        Simulator.greatShotCounter++;
    }
    public void DestroyObject () {
        Destroy (gameObject);
    }
    void OnBecameInvisible () {
        Destroy (gameObject);
    }
}
