using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The screen fade that scene changes go through. Calls chain and run one after another in the order
/// called, a later chain after an earlier one.
/// </summary>
public class Fader : MonoBehaviour 
{
	static Fader instance;

	// How dark the screen is: 0 clear, 1 black.
	public float Alpha;

	Queue<IEnumerator> steps = new Queue<IEnumerator>();
	bool running;

	public static Fader Instance
	{
		get
		{
			if(instance == null)
			{
				GameObject fader = new GameObject("Fader");
				DontDestroyOnLoad(fader);
				instance = fader.AddComponent<Fader>();
			}
			return instance;
		}
	}

	public Fader FadeIn(float time)
	{
		return Then(Fade(1.0f, time));
	}

	public Fader FadeOut(float time)
	{
		return Then(Fade(0.0f, time));
	}

	public Fader Pause(float time)
	{
		return Then(Hold(time));
	}

	public Fader LoadLevel(int level)
	{
		return Then(Load(level));
	}

	/// <summary>
	/// Starts the routine on its owner at once, alongside the fade.
	/// </summary>
	public Fader StartCoroutine(MonoBehaviour owner, IEnumerator routine)
	{
		owner.StartCoroutine(routine);
		return this;
	}

	Fader Then(IEnumerator step)
	{
		steps.Enqueue(step);
		if(!running)
		{
			running = true;
			StartCoroutine(Run());
		}
		return this;
	}

	IEnumerator Run()
	{
		while(steps.Count > 0)
		{
			IEnumerator step = steps.Dequeue();
			while(step.MoveNext())
				yield return step.Current;
		}
		running = false;
	}

	IEnumerator Fade(float target, float time)
	{
		float start = Alpha;
		for(float t = 0; t < time; t += Time.deltaTime)
		{
			Alpha = start + (target - start) * t / time;
			yield return null;
		}
		Alpha = target;
	}

	IEnumerator Hold(float time)
	{
		yield return new WaitForSeconds(time);
	}

	IEnumerator Load(int level)
	{
		Application.LoadLevel(level);
		yield break;
	}
}
