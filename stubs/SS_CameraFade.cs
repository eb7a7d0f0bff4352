// Stand-in for the camera fade package: nothing is drawn; the fade takes its time of game time and
// then calls back.
using System;
using System.Collections;
using UnityEngine;

public class SS_CameraFade : MonoBehaviour
{
	public static void StartAlphaFade(Color newScreenOverlayColor, bool isFadeIn, float fadeDuration, float fadeDelay, Action OnFadeFinish = null)
	{
		SS_CameraFade fade = new GameObject("SS_CameraFade").AddComponent<SS_CameraFade>();
		fade.StartCoroutine(Fade(fadeDelay + fadeDuration, OnFadeFinish));
	}

	static IEnumerator Fade(float seconds, Action onFinish)
	{
		yield return new WaitForSeconds(seconds);
		if (onFinish != null)
			onFinish();
	}
}
