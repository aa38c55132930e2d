/*
 * Builds the level-select grid. It creates one button per entry in GlobalGameManager's level list,
 * labels the buttons from 1 and lays them out three to a row starting at offsetTransform. Buttons
 * past the saved progress are disabled. Clicking a button sets the global current level, plays the
 * fade and loads that level's scene after one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelButtonsSpawner : MonoBehaviour {
	
	public List<Level> levels;
	public GameObject buttonObj;
	public RectTransform offsetTransform;

	public GlobalGameManager ggm;
	// Use this for initialization
	void Start () {
		ggm = GameObject.Find("GlobalGameManager").GetComponent<GlobalGameManager>();
		levels = GameObject.Find("GlobalGameManager").GetComponent<GlobalGameManager>().levels;
		
		int levelsPerRow = 3;
		int rowCount = 0;
		int colCount = 0;
		
		for(int i = 0; i < levels.Count; i++){
			GameObject tempObj = (GameObject)Instantiate(buttonObj, transform.position, Quaternion.identity);
			tempObj.transform.parent = transform;
			tempObj.GetComponent<RectTransform>().localScale = new Vector2(1f,1f);
			
			// Index 6 would fall in column 0 of the third row, but it is placed in the middle
			// column at x offset 150 instead.
			if(i != 6){
				// Cells are 150 apart, and rows go downward. For example, i = 4 is column 1 of row
				// 1, giving (150 + offset x, -150 + offset y).
				tempObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(colCount * 150 + offsetTransform.anchoredPosition.x , -rowCount * 150 + offsetTransform.anchoredPosition.y);
			}
			else{
				tempObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(150 + offsetTransform.anchoredPosition.x , -rowCount * 150 + offsetTransform.anchoredPosition.y);
			}
			
			// The for loop variable is shared by all iterations, so each listener gets its own
			// copy; without it every button would load the same index.
			int tempI = i;
			
			tempObj.GetComponent<Button>().onClick.AddListener(delegate {GoToLevel(tempI); });
			tempObj.transform.GetChild(0).GetComponent<Text>().text = (i+1).ToString();
			
			// PlayerPrefs.GetInt returns 0 for a missing key, so at first only button 1 is
			// enabled. With save 2, buttons 1 to 3 are enabled.
			if(i > PlayerPrefs.GetInt("save")){
				tempObj.GetComponent<Button>().interactable = false;
			}
			
			
			colCount++;
			// After three buttons the column resets and the row advances.
			if(colCount % levelsPerRow == 0){
				colCount = 0;
				rowCount++;
			}
		}
	}

	public void GoToLevel(int n){
		Debug.Log(n);
		ggm.currentLevel = levels[n];
		ggm.currentLevelInt = n;
		GameObject.FindGameObjectWithTag("Fader").GetComponent<Animator>().Play("FadeIn");
		StartCoroutine(LoadLevel(n));
	}

	IEnumerator LoadLevel(int n){
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(levels[n].levelString);
		GameObject.FindGameObjectWithTag("Fader").GetComponent<Animator>().Play("Fade");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
