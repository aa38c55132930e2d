/*
 * Lets flies eat this object by touching it. While a fly that is neither stuck nor lit stays in
 * contact, each contact callback takes one point of health and grows that fly. The sprite steps
 * through eatSprites as health falls. When the sprite changes, the collider is rebuilt so its
 * shape follows the new image. At zero health the object is destroyed, which the GameManager's win
 * check counts through the Eatable tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class EatableController : MonoBehaviour {
	GameManager gm;
	SwarmController sc;
	public float increaseTime = 1f;
	float lastIncreaseTime;
	public float originalSize;
	public float health = 10000f;
	float maxHealth;
	public List<Sprite> eatSprites;
	
	Sprite lastSprite;

	// Use this for initialization
	void Start () {
		lastIncreaseTime = Time.time;
		gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		sc = GameObject.Find("SwarmCommander").GetComponent<SwarmController>();
		originalSize = GetComponent<Collider2D>().bounds.size.x * GetComponent<Collider2D>().bounds.size.y;
		maxHealth = health;
	}
	
	// Update is called once per frame
	void Update () {
		
		

	}

	void OnCollisionStay2D(Collision2D col){
		if(col.gameObject.tag == "Fly"){
			// Random.Range with ints excludes the upper bound, so values 0 or 1 out of 0 to 999
			// give a munch sound on about 2 in 1000 contact callbacks.
			if(Random.Range(0, 1000) < 2){
				GameObject temp = new GameObject();
				temp.AddComponent<AudioSource>();
				temp.GetComponent<AudioSource>().PlayOneShot(gm.GetComponent<SoundManager>().munchClip);
				temp.GetComponent<AudioSource>().volume = 0.1f;
				
				Destroy(temp, 1f);
			}
			
			if(!col.gameObject.GetComponent<FlyController>().stuck && !col.gameObject.GetComponent<FlyController>().lit){
				health--;

				col.transform.localScale = (Vector2)col.transform.localScale + new Vector2(gm.sizeIncrement, gm.sizeIncrement);
				float incrementSize = maxHealth / eatSprites.Count;

				// Maps lost health to a sprite index. For example, maxHealth 10000 with 4 sprites
				// gives steps of 2500, so health 7000 gives 4 - 2.8 = 1.2, which is index 1. Full
				// health gives index 0, and the clamp stops health 0 from giving index 4.
				int currentSize = (int)(eatSprites.Count - health/incrementSize);
				currentSize = Mathf.Clamp(currentSize, 0, eatSprites.Count-1);

				lastSprite = GetComponent<SpriteRenderer>().sprite;

				GetComponent<SpriteRenderer>().sprite = eatSprites[currentSize];

				if(GetComponent<SpriteRenderer>().sprite != lastSprite){
					// A freshly added PolygonCollider2D builds its outline from the current
					// sprite, so swapping colliders makes the hit shape match.
					Destroy(GetComponent<PolygonCollider2D>());
					gameObject.AddComponent<PolygonCollider2D>();
				}

				
				if(health <= 0){
					Destroy(gameObject);
				}
			}
		}
	}
}
