using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoToLevelSelect(){
		GameObject.FindGameObjectWithTag("Fader").GetComponent<Animator>().Play("FadeIn");
		StartCoroutine(RealLevelSelect());
	}
	/// <summary>
	/// Waits one second for the fade, then loads LevelSelect, the same as GameManager.
	/// </summary>
	IEnumerator RealLevelSelect(){
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("LevelSelect");
		GameObject.FindGameObjectWithTag("Fader").GetComponent<Animator>().Play("Fade");
	}
}
