/*
 * Moves the object each frame by a world-space velocity, which stays zero until SetImpulse sets it
 * from the object's facing and speed, and destroys the object once it leaves the view.
 */
using UnityEngine;

[System.Serializable]
public class Projectile : MonoBehaviour {

	public float speed = 10;

	private Vector3 velocity;

	// Sends it off along its facing.
	public void SetImpulse () {
		velocity = transform.forward * speed;
	}

	void Update () {
		transform.Translate(velocity * Time.deltaTime, Space.World);
	}

	void OnBecameInvisible () {
		Destroy(gameObject);
	}
}
