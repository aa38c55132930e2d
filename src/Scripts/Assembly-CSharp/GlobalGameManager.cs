using UnityEngine;
using System.Collections.Generic;

public class GlobalGameManager : MonoBehaviour {
	public GameObject menuSwarmHolder;

	public List<Level> levels;
	public Level currentLevel;
	public int currentLevelInt;

	public AudioSource bzzSource;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The buzz is louder in scenes that contain a GameManager than in menus.
	/// </summary>
	void OnLevelWasLoaded(){
		if(GameObject.Find("GameManager")){
			bzzSource.volume = 0.2f;
		}
		else{
			bzzSource.volume = 0.1f;
		}
	}
}
