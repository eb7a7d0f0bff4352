/*
 * Scales the attached sprite so it fills the main camera's orthographic view. It runs once at
 * start and, while ExecuteOnUpdate is set, on every physics step. With the aspect kept, it uses
 * the larger of the two axis ratios, so the screen is fully covered and the other axis may
 * overflow.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class AutoStretchSprite : MonoBehaviour
{
	public bool KeepAspectRatio = true;
	public bool ExecuteOnUpdate = true;
	
	// Use this for initialization
	void Start () 
	{
		Resize(KeepAspectRatio);
	}
	
	void FixedUpdate()
	{
		if(ExecuteOnUpdate)
			Resize(KeepAspectRatio);
	}
	
	void Resize (bool keepAspect = false)
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer> ();

		transform.localScale = new Vector3(1, 1, 1);

		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		// View width is the height times the screen aspect, e.g. orthographicSize 5 on 1920x1080
		// gives 10 by about 17.78 world units.
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		
		Vector3 theScale = new Vector3(1,1,1);
		
			if(keepAspect)
			{
				// Example: a 10x10 sprite on a 17.78x10 view compares 1.778 with 1.0, so both axes
				// scale by 1.778.
				if(worldScreenWidth / width > worldScreenHeight / height)
				{
					theScale.x = worldScreenWidth / width;
					theScale.y = theScale.x;
				}
				else
				{
					theScale.y = worldScreenHeight / height;
					theScale.x = theScale.y;
				}
			}
			else
			{
				theScale.x = worldScreenWidth / width;
				theScale.y = worldScreenHeight / height;
			}
		
		transform.localScale =  theScale;
	}
}
