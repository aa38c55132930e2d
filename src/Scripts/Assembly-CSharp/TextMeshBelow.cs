using UnityEngine;

public class TextMeshBelow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The "Below" sorting layer must exist in the project's layer settings.
		GetComponent<MeshRenderer>().sortingLayerName = "Below";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
