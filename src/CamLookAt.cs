using UnityEngine;

/// <summary>
/// Turns the object so its forward axis points away from the main camera.
/// </summary>
public class CamLookAt : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.LookRotation (transform.position - Camera.main.transform.position);
	}
}
