/*
 * Moves the object upward at speed units per second until its y reaches limitY, then snaps it to
 * limitY and stops.
 */
using UnityEngine;

[System.Serializable]
public class VerticalMovement : MonoBehaviour {
	
	public float speed=0.3f;
	public float limitY;
	
	[System.NonSerialized]
	public bool allowMovement=true;
	
	private Transform thisTransform;
	
	// Use this for initialization
	void  Start (){
		allowMovement=true;
		thisTransform=this.transform;
		// Negated so that subtracting speed in Update raises y: 0.3 becomes -0.3, and y grows by
		// 0.3 per second.
		speed=-speed;
	}
	
	// Update is called once per frame
	void  Update (){
		
		if(allowMovement) {
		 if(thisTransform.position.y >= limitY)
		 {
			 thisTransform.position = new Vector3(thisTransform.position.x,limitY,thisTransform.position.z);
			 allowMovement=false;
		}
		else
		{
			thisTransform.position = new Vector3(thisTransform.position.x,(thisTransform.position.y-speed*Time.deltaTime),thisTransform.position.z);
		}
		}
	

}
}
