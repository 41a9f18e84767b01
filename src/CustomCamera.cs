using System;
using UnityEngine;


[Serializable()]
public class CustomCamera : MonoBehaviour {
	

	/// <summary>
	/// In the lite version the camera sits 0.5 units lower.
	/// </summary>
	public void Start () {
		// Alterando camera caso seja light version
		if(Config.LITE_VERSION){
			Vector3 position = transform.position;
			position.y -= 0.5f;
			transform.position = position;
		}
	}
}
