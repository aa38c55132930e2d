using UnityEngine;

public class MenuGameManager : MonoBehaviour {

	public GlobalGameManager ggm;
	// Use this for initialization
	void Start () {
		ggm = GameObject.Find("GlobalGameManager").GetComponent<GlobalGameManager>();
		// Shows ggm's menu swarm. GameManager deactivates the object named MenuSwarmHolder in
		// levels.
		ggm.menuSwarmHolder.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
