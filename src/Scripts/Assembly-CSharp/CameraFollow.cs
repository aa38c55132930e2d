/*
 * Eases the camera toward the mouse's world position each frame, then clamps it so the view stays
 * inside the rectangle set by two corner transforms. Start records the starting position and the
 * view size from the main camera. Update does nothing for the first half second after a level
 * loads, and it stops once the GameManager's won flag is set.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	Vector3 originalPos;
	public Transform bottomLeft;
	public Transform topRight;
	float height;
	float width;
	public GameManager gm;
	// Use this for initialization
	void Start () {
		originalPos = transform.position;
		
		Camera nCam = Camera.main;
		height = 2f * nCam.orthographicSize;
		width = height * nCam.aspect;
		
		gm = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!gm.won && Time.timeSinceLevelLoad > 0.5f){
			transform.position = Vector2.Lerp(transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition), 0.05f);
		
			Vector3 temp = transform.position;
			// If the bounds are no wider than the view, the clamp range would be empty or
			// inverted, so that axis stays at its start value. For example, a view 10 wide with
			// bounds 0 to 30 clamps x to 5 through 25.
			if(topRight.position.x - bottomLeft.position.x > width){
				temp.x = Mathf.Clamp(temp.x, bottomLeft.position.x + width/2f, topRight.position.x - width/2f);
			}
			else{
				temp.x = originalPos.x;
			}
			
			if(topRight.position.y - bottomLeft.position.y > height){
				temp.y = Mathf.Clamp(temp.y, bottomLeft.position.y + height/2f, topRight.position.y - height/2f);
			}
			else{
				temp.y = originalPos.y;
			}
			
			// Assigning the Vector2 lerp result zeroes z, so the starting depth is put back.
			temp.z = originalPos.z;
			
			transform.position = temp;
		}	
	}
}
