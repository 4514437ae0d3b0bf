/*
 * Each frame, once the player is enabled, finds the "Player"-tagged object, cross-fades to
 * "ScreamNew" when it comes within 30 units, and re-arms after it moves beyond 30; ScreamNow stops
 * the cross-fade restarting every frame.
 */
using UnityEngine;


public class CharAnimationManager : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (AutoCam.PlayerEnabled && this.Croc == null)
		{
			this.Croc = GameObject.FindGameObjectWithTag("Player");
		}
		if (AutoCam.PlayerEnabled && Vector3.Distance(base.transform.position, this.Croc.transform.position) < 30f && !this.ScreamNow)
		{
			base.animation.CrossFade("ScreamNew", 0.1f);
			this.ScreamNow = true;
		}
		else if (AutoCam.PlayerEnabled && this.ScreamNow && Vector3.Distance(base.transform.position, this.Croc.transform.position) > 30f)
		{
			this.ScreamNow = false;
		}
		if (base.animation.IsPlaying("Idle") && this.ScreamNow)
		{
			Debug.Log("PlayScream");
		}
	}

	public GameObject Croc;

	private bool ScreamNow;
}
