/*
 * On Start, spawns startingSwarmCount copies of swarmObject at this position. Each fly gets a
 * small push, is parented under swarmHolder and is tracked in swarmObjects. IncreaseFlySize grows
 * every tracked fly. StickyController removes flies from the list when they stick.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwarmController : MonoBehaviour {

	public GameObject swarmObject;
	public int startingSwarmCount = 100;
	public List<GameObject> swarmObjects;

	public GameObject swarmHolder;

	private float _directionAngle = 0;

	// Use this for initialization
	void Start () {
		swarmObjects = new List<GameObject>();
		InitSpawn();		
	}

	// Update is called once per frame
	void Update () {
	}

	public void IncreaseFlySize(float size){
		for(int i = 0; i < swarmObjects.Count; i++){
			// Adds size to both x and y, e.g. scale (1,1) with size 0.01 becomes (1.01,1.01).
			swarmObjects[i].transform.localScale = (Vector2)swarmObjects[i].transform.localScale + new Vector2(size, size);
		}
	}



	void InitSpawn(){
		for(int i = 0; i < startingSwarmCount; i++){
			GameObject instantiatedFly = (GameObject)Instantiate(swarmObject, (Vector2)transform.position, Quaternion.identity);
			instantiatedFly.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.1f, 0.1f));
			instantiatedFly.transform.parent = swarmHolder.transform;
			swarmObjects.Add(instantiatedFly);
		}
	}
}
