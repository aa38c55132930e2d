/*
 * Plays the SoundManager's clap clip through a temporary AudioSource object that is destroyed
 * after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClapSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayClapSound(){
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		
		GameObject temp = new GameObject();
		temp.AddComponent<AudioSource>();
		temp.GetComponent<AudioSource>().PlayOneShot(gm.GetComponent<SoundManager>().clapClip);
		temp.GetComponent<AudioSource>().volume = 0.05f;
		
		Destroy(temp, 1f);
	}
}
