/*
 * When Fire1 is pressed over an object on the enemies layer, spawns the projectile prefab at this
 * object and aims it at the hit point.
 */
using UnityEngine;


[System.Serializable]
public class Weapon : MonoBehaviour{
	
	public Transform projectilePrefab;
	
	private Transform thisTransform;
	
	// Use this for initialization
	void  Start (){
		thisTransform = transform;
	}
	
// Update is called once per frame
	void  Update (){

	if(Input.GetButtonDown("Fire1")) 
	{			
		RaycastHit hit;
		// The mask 1 << layer limits the ray to the enemies layer, so a press over anything else
		// fires nothing.
		if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity , 1 << LayerMask.NameToLayer("enemies")))
		{
			Shoot(hit.point);
		}
		}
	
	
}
	public virtual void Shoot (Vector3 targetPos){
		// The target z is fixed at -1, whatever the depth of the hit.
		targetPos = new Vector3(targetPos.x,targetPos.y,-1);
		
		Vector3 projectilePos = new Vector3(thisTransform.position.x,thisTransform.position.y,thisTransform.position.z);
		Transform projectileTransform = (Transform)Instantiate(projectilePrefab, projectilePos ,Quaternion.identity);
		projectileTransform.transform.LookAt(targetPos);
		// The prefab must carry a Projectile component. SetImpulse runs after LookAt has already
		// set the projectile's facing.
		Projectile projectile = (Projectile)projectileTransform.GetComponent("Projectile");
		projectile.SetImpulse();
	}
}
