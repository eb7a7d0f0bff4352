/*
 * Drives a pedestrian's Animator from traffic AI output. Start hooks these callbacks into the
 * TSTrafficAI on the same object. OnAIUpdate stores net drive and steering, and Update passes them
 * to Locomotion each frame.
 */
using UnityEngine;

public class PedestrianController : MonoBehaviour
{

	protected Animator animator;


	private float speed;
	public float direction;

	private Locomotion locomotion;
	private Rigidbody body;

	void Start ()
	{
		body = GetComponent<Rigidbody> ();
		animator = GetComponent<Animator>();
		locomotion = new Locomotion(animator);

		TSTrafficAI ai = GetComponent<TSTrafficAI> ();
		ai.OnUpdateAI = OnAIUpdate;
		ai.UpdateCarSpeed = UpdateSpeed; 
	}

	void UpdateSpeed (out float carSpeed)
	{
		carSpeed = body.velocity.magnitude;
	}

	void OnAIUpdate (float steering, float brake, float throttle, bool isUpSideDown)
	{
		// Net drive is clamped to 0..1, e.g. throttle 0.8 and brake 0.3 give 0.5, and braking
		// above throttle gives 0.
		speed = Mathf.Clamp01 (throttle - brake); 
		direction = steering;
	}

	void Update ()
	{

		if (animator) 
		{
			if (body.constraints != (RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ))
			{
				body.constraints = (RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ);
			}
			locomotion.Do(speed, 45*direction);
		}
	}

}
