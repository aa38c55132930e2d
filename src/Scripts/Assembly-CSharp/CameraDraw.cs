/*
 * In the editor only, draws the main camera's visible area as a cyan wire box around this object,
 * and the rectangle spanned by the two corner transforms as a red wire box.
 */
using UnityEngine;

public class CameraDraw : MonoBehaviour {

	public Transform bottomLeft;
	public Transform topRight;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmos(){
		// orthographicSize is half the view height, so doubling it gives the full height, and
		// multiplying that by aspect gives the width.
		float cameraHeight = Camera.main.orthographicSize * 2;
		
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireCube(transform.position, new Vector3(cameraHeight * Camera.main.aspect, cameraHeight, 0));	

		
		Gizmos.color = Color.red;
		// Centre is the midpoint of the corners and size is their difference, e.g. corners (0,0)
		// and (10,4) give centre (5,2), size 10 by 4.
		Gizmos.DrawWireCube((topRight.position - bottomLeft.position)/2f + bottomLeft.position, topRight.position - bottomLeft.position);
		

	}
}
