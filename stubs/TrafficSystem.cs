// Stand-in for the Traffic System package's AI and wheel. The lanes that the AI would follow aren't
// here, so it only keeps its own top speed, straight ahead.
using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
	public delegate void UpdateAI(float steering, float brake, float throttle, bool isUpSideDown);
	public delegate void CarSpeed(out float speed);

	public UpdateAI OnUpdateAI;
	public CarSpeed UpdateCarSpeed;
	public float maxSpeed = 2;

	void Update()
	{
		if (OnUpdateAI == null || UpdateCarSpeed == null)
			return;
		float speed;
		UpdateCarSpeed(out speed);
		if (speed < maxSpeed)
			OnUpdateAI(0, 0, 1, false);
		else
			OnUpdateAI(0, 1, 0, false);
	}
}

public class TSSimpleCar_Wheel : MonoBehaviour
{
	public float compression;
	public float AntiRollBarForce;
}
