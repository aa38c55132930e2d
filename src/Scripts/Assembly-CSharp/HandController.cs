using UnityEngine;

public class HandController : MonoBehaviour {

	Rigidbody2D rb;
	public Transform moveTo;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();	
	}
	
	// Update is called once per frame
	void Update () {

		// Moves through the physics body rather than setting the transform directly.
		rb.MovePosition(moveTo.position);
	}
}
