using UnityEngine;

public class TSAntiRollBar : MonoBehaviour {
	public TSSimpleCar_Wheel wheel1;			//Left (Back) wheel.
	public TSSimpleCar_Wheel wheel2;			//Right (Front) wheel.
	public float coefficient=6000.0f;			//Anti-Roll bar force.

	void FixedUpdate () {
		//Calculate the force to be sent to the wheels(WheelCollider) difference of spring.
		float force=(wheel1.compression-wheel2.compression)*coefficient;
		// Equal and opposite forces; compressions 0.6 and 0.2 give 2400 and -2400.
		wheel1.AntiRollBarForce=force;
		wheel2.AntiRollBarForce=-force;
	}
}
