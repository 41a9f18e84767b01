/*
 * Destroys this object once its y position drops below -10, checked every frame.
 */
using UnityEngine;

[System.Serializable]
public class Floor : MonoBehaviour 
{
	private Transform thisTransform;
	
	void Start () 
	{
		thisTransform = transform;
	}
	
	void Update () 
	{
		if (thisTransform.position.y<-10)
			Destroy(gameObject);
	}
}
