/*
 * Runs one level. It counts down the on-screen timer and ends the round as a loss when time runs
 * out or SwarmHolder has no children left. It ends the round as a win when no Eatable-tagged
 * objects remain, and on a win it advances the saved progress. The won flag marks the end of the
 * round in both cases, and the camera and flies read it. Level changes play FadeIn on the Fader
 * animator, wait one second, load the scene, then play Fade. The level list and current index come
 * from GlobalGameManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public float minimumSizeX = 0.1f;

	public float decreaseSizePercentage = 0.001f;

	public float sizeDivider = 5f;
	public float sizeIncrement = 0.001f;

	public float timeLimit = 10f;


	public CanvasGroup winGroup;
	/// <summary>
	/// Set on a loss as well as on a win; it only means the round is over.
	/// </summary>
	public bool won;

	public GlobalGameManager ggm;
	public Button nextButton;
	public CanvasGroup loseGroup;

	public float pastTimeLimit;
	public Text timeText;
	public GameObject swarmHolder;

	public Text congratsText;
	// Use this for initialization
	void Start () {
		pastTimeLimit = 0;
		ggm = GameObject.Find("GlobalGameManager").GetComponent<GlobalGameManager>();
		if(GameObject.Find("MenuSwarmHolder")){
			GameObject.Find("MenuSwarmHolder").SetActive(false);
		}

		nextButton = GameObject.Find("NextButton").GetComponent<Button>();
		int temp = ggm.currentLevelInt + 1;
		// Hides NextButton on the last level, e.g. with 5 levels, index 4 gives 5, which is
		// greater than 4.
		if(temp > ggm.levels.Count - 1){
			nextButton.gameObject.SetActive(false);
		}

		swarmHolder = GameObject.Find("SwarmHolder");
	}

	// Update is called once per frame
	void Update () {
		if(!won){
			float currentTime = Time.timeSinceLevelLoad;
			currentTime = timeLimit - currentTime;
			currentTime = Mathf.Clamp(currentTime, 0, timeLimit);
			// For example, timeLimit 10 after 3.4 s gives 6.6, which rounds to 7 sec. The clamp
			// keeps the display at 0 once time is up.
			currentTime = Mathf.Round(currentTime);	
			timeText.text = currentTime.ToString() + " sec";
		}
		// Flies that stick or get lit are reparented out of SwarmHolder, so its child count falls.
		// This check runs before the win check, so a frame meeting both conditions counts as a
		// loss.
		if((Time.timeSinceLevelLoad > timeLimit && !won) || (swarmHolder.transform.childCount == 0 && !won)){
			won = true;
			loseGroup.alpha = 1;
			loseGroup.interactable = true;
			loseGroup.blocksRaycasts = true;
		}

		if(GameObject.FindGameObjectsWithTag("Eatable").Length == 0 && !won){
			if(ggm.currentLevelInt == ggm.levels.Count - 1){
				congratsText.text = "YOU WON THE GAME, GJ";
			}

			// Progress only advances when the beaten level is the highest unlocked one, so
			// replaying an earlier level does not skip ahead. For example, save 2 after beating
			// level index 2 becomes 3.
			if(PlayerPrefs.GetInt("save") == ggm.currentLevelInt){
				PlayerPrefs.SetInt("save", PlayerPrefs.GetInt("save") + 1);
			}
			won = true;
			winGroup.alpha = 1;
			winGroup.interactable = true;
			winGroup.blocksRaycasts = true;
		}

		if(Input.GetKeyDown(KeyCode.R)){
			RetryLevel();
		}
	}

	public void GoToLevelSelect(){
		GameObject.FindGameObjectWithTag("Fader").GetComponent<Animator>().Play("FadeIn");
		StartCoroutine(RealLevelSelect());
	}
	
	public void NextLevel(){
		int temp = ggm.currentLevelInt + 1;
		// Stops an advance past the last entry in levels.
		if(temp <= ggm.levels.Count - 1){
			ggm.currentLevelInt++;
			ggm.currentLevel = ggm.levels[ggm.currentLevelInt];
			GameObject.FindGameObjectWithTag("Fader").GetComponent<Animator>().Play("FadeIn");
			StartCoroutine(RealNextLevel(temp));
		}
	}

	public void RetryLevel(){
		GameObject.FindGameObjectWithTag("Fader").GetComponent<Animator>().Play("FadeIn");
		StartCoroutine(RealNextLevel(ggm.currentLevelInt));
	}
	
	IEnumerator RealNextLevel(int nextLevelInt){
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(ggm.levels[nextLevelInt].levelString);
		GameObject.FindGameObjectWithTag("Fader").GetComponent<Animator>().Play("Fade");
	}
	
	IEnumerator RealLevelSelect(){
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("LevelSelect");
		GameObject.FindGameObjectWithTag("Fader").GetComponent<Animator>().Play("Fade");
	}
}
