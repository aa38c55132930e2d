using UnityEngine;

public class GameCanvas : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Lowest sorting order, so FaderCanvas, at order 1, draws over it.
		GetComponent<Canvas>().sortingOrder = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
