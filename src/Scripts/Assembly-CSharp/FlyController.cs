/*
 * Steers one fly with physics forces, choosing one behaviour each frame in priority order. With no
 * GameManager in the scene it simply chases the mouse. For the first half second it heads for the
 * SwarmCommander position recorded in Awake. After a win, free flies head for the mouse position
 * captured on the first won frame. Stuck flies hold their recorded scale, lit flies are pushed
 * downward, and all others chase the mouse. Other scripts set stuck and lit on contact.
 */
using UnityEngine;

public class FlyController : MonoBehaviour {

	GameManager gm;

	public float speed;
	public float movementJitter;
	public bool stuck;
	public bool lit;
	public Vector2 stuckLocalScale;
	public bool wonSet;
	public Vector2 wonMousePos;
	public Vector2 startMousePos;

	void Awake(){
		// Awake runs as soon as the fly is instantiated, before Start, so this captures the
		// commander's position at spawn time.
		startMousePos = GameObject.Find("SwarmCommander").transform.position;
	}
	// Use this for initialization
	void Start () {

		if(GameObject.Find("GameManager") && GameObject.Find("GameManager").GetComponent<GameManager>()){
			gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(gm == null){
			Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 forceVector = ((mousePos - (Vector2)transform.position).normalized * speed);

			MoveSelf(forceVector);
		}

		else if(Time.timeSinceLevelLoad < 0.5f){
			Vector2 forceVector = ((startMousePos - (Vector2)transform.position).normalized * speed);

			MoveSelf(forceVector);	
		}
		else if(gm.won && !stuck && !lit){
			// On the first won frame the target is only recorded, and no force is applied until
			// the next frame.
			if(wonSet){
				Vector2 forceVector = ((wonMousePos - (Vector2)transform.position).normalized * speed);
				MoveSelf(forceVector);
			}
			else{
				wonSet = true;
				wonMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
		}
		else if(stuck){
			// Reset every frame to the scale recorded when the fly stuck, using x for both axes.
			transform.localScale = new Vector2(stuckLocalScale.x, stuckLocalScale.x);
		}
		else if(lit){
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -5f));
		}
		else if(!stuck && !lit){
			Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 forceVector = ((mousePos - (Vector2)transform.position).normalized * speed);

			MoveSelf(forceVector);
		}
	}

	/// <summary>
	/// The force is the direction times speed, plus a random offset per axis within plus or minus
	/// movementJitter. For example, speed 5 toward (1,0) with jitter 1 gives an x force between 4
	/// and 6.
	/// </summary>
	void MoveSelf(Vector2 movementVector){
		GetComponent<Rigidbody2D>().AddForce(movementVector + 
		                                     new Vector2(Random.Range(-movementJitter, movementJitter), Random.Range(-movementJitter, movementJitter)));
	}
}
