using UnityEngine;

/// <summary>
/// Sets the repaired ambulance upright where it stands, with the rotation that it had when the level
/// started.
/// </summary>
public class ObjectResetter : MonoBehaviour 
{
	Quaternion startRotation;

	void Start () 
	{
		startRotation = GameObject.FindGameObjectWithTag("Ambulance").transform.rotation;
	}

	public void VehicleDamage()
	{
		GameObject ambulance = GameObject.FindGameObjectWithTag("Ambulance");
		ambulance.transform.rotation = startRotation;
		ambulance.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
