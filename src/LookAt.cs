/*
 * Each frame, turns the object toward the target's position, while one is set.
 */
using UnityEngine;

[System.Serializable]
public class LookAt : MonoBehaviour {

	public Transform target;

	void Update () {
		if (target)
			transform.LookAt(target.position);
	}
}
