using UnityEngine;

public class SoundManager : MonoBehaviour {
	/// <summary>
	/// Looked up on the GameManager object by EatableController and ClapSound.
	/// </summary>
	public AudioClip munchClip;
	public AudioClip clapClip;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
