/*
 * Moves the object down at speed units per second, with no limit, on every frame in which
 * Simulator.IsPlaying() returns true.
 */
using UnityEngine;


[System.Serializable]
public class VerticalMovementOnPlay : MonoBehaviour {
	
	public float speed=0.3f;
	
	[System.NonSerialized]
	public bool allowMovement=true;
	
	private Transform thisTransform;
	
	// Use this for initialization
	void  Start (){
		allowMovement=true;
		thisTransform=this.transform;
	}
	
	// Update is called once per frame
	void  Update (){
		if(Simulator.IsPlaying())
		{
			thisTransform.position = new Vector3(thisTransform.position.x,(thisTransform.position.y-speed*Time.deltaTime),thisTransform.position.z);
		}
	}
}
