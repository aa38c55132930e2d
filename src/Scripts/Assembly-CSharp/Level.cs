/*
 * Holds a level's id, its description and the scene name that is loaded for it.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public int id;
	public string description;
	public string levelString;
}
