using UnityEngine;

public class LightController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag == "Fly"){
			col.gameObject.GetComponent<FlyController>().lit = true;
			
			// Detaching removes the fly from the swarm holder's child count, which GameManager
			// uses to detect a loss.
			col.gameObject.transform.parent = null;
		}
	}
}
