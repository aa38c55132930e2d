/*
 * When a fly hits this object, it is marked stuck and frozen with zero velocity, kinematic physics
 * and its trail off. It is also removed from the swarm's list and reparented under scaler.
 */
using UnityEngine;

public class StickyController : MonoBehaviour {

	SwarmController sc;
	public GameObject scaler;

	// Use this for initialization
	void Start () {
		sc = GameObject.Find("SwarmCommander").GetComponent<SwarmController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag == "Fly"){
			col.gameObject.GetComponent<FlyController>().stuck = true;

			col.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			col.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			col.gameObject.GetComponent<TrailRenderer>().enabled = false;

			// Once out of swarmObjects, the fly is skipped by IncreaseFlySize.
			sc.swarmObjects.Remove(col.gameObject);
			
			// Reparenting adjusts localScale to keep the world size, so the scale is recorded
			// afterwards relative to scaler, and FlyController reapplies it each frame.
			col.gameObject.transform.parent = scaler.transform;
			col.gameObject.GetComponent<FlyController>().stuckLocalScale = col.gameObject.transform.localScale;
		}
	}
}
