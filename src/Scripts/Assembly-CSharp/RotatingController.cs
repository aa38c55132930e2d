using UnityEngine;

public class RotatingController : MonoBehaviour {

	public float degreesToRotate = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates a fixed amount per frame, not per second, so speed depends on frame rate.
		transform.Rotate(new Vector3(0, 0, degreesToRotate));
	}
}
