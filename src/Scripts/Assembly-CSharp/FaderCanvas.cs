using UnityEngine;

public class FaderCanvas : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Draws above GameCanvas, which uses sorting order 0.
		GetComponent<Canvas>().sortingOrder = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
