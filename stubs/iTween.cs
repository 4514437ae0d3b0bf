// Stand-in for the iTween plug-in, which no registry serves, written from MenuHandler's calls:
// Hash builds the table, and MoveTo moves an object to "x", "y" (z stays) over "time" seconds after
// "delay" seconds of game time, with the "spring" ease: a small overshoot, then it settles on x, y.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, delay, elapsed;
	bool moving;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>A newer MoveTo on the same object replaces its older one.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.to = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), 0f);
		tween.time = Convert.ToSingle(args["time"]);
		tween.delay = Convert.ToSingle(args["delay"]);
		tween.elapsed = 0f;
		tween.moving = false;
		tween.enabled = true;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!moving)
		{
			// The move starts from where the object is once the delay is over.
			from = transform.position;
			moving = true;
		}
		float t = Math.Min((elapsed - delay) / time, 1f);
		// Reaches the target a third of the way in, swings about a tenth past it and settles.
		float eased = 1f - (1f - t) * (1f - t) * (float)Math.Cos(t * 1.5 * Math.PI);
		transform.position = new Vector3(from.x + (to.x - from.x) * eased, from.y + (to.y - from.y) * eased, from.z);
		if (t >= 1f)
			enabled = false;
	}
}
