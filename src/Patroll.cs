using UnityEngine;

public class Patroll : MonoBehaviour {
	public Vector3 Target;
	public Transform Pos1;
	public Transform Pos2;
	// Use this for initialization
void Start () {
		Target=Pos2.transform.position;
	}
	
	// Update is called once per frame
void Update () {
		// Moves one unit per second and stops exactly on Target, so the equality checks below
		// succeed.
		transform.position = Vector3.MoveTowards(transform.position,Target,Time.deltaTime);
		transform.LookAt(Target);
		
		if (transform.position==Pos1.position) {
			 Target=Pos2.position;
		}
		if (transform.position==Pos2.position) {
			 Target=Pos1.position;
		}
	}
}
