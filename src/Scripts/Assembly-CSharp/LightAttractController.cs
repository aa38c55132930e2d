/*
 * While a fly is inside the circular trigger, applies the force 1.25 × (radius − distance) toward
 * the centre, so the pull grows as the fly nears the middle.
 */
using UnityEngine;

public class LightAttractController : MonoBehaviour {
	public float radius;

	float attractForce = 10f;
	// Use this for initialization
	void Start () {
		// Half the collider's world-space height, so it follows the object's scale.
		radius = GetComponent<CircleCollider2D>().bounds.size.y/2f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
	
	}

	void OnTriggerStay2D(Collider2D col){
		if(col.tag == "Fly"){
			Vector2 toDes = -((Vector2)col.transform.position - (Vector2)transform.position).normalized * radius;
			
			// For example, radius 2 with a fly 0.5 from the centre gives 1.25 × 1.5 = 1.875 toward
			// the centre.
			col.gameObject.GetComponent<Rigidbody2D>().AddForce((toDes + ((Vector2)col.transform.position - (Vector2)transform.position)) * 1.25f);
		}
	}
}
