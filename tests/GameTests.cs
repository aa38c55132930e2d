using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	StringWriter output = new StringWriter();

	public GameTests(){
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
		Play.Start();
	}

	static void Run(params string[] lines){ foreach(var line in lines) Play.Command(line); }
	static void ToLevel(int n) => Run("click Play", "wait 1.1", "click " + n, "wait 1.1");
	static void EatFood() => Run("mouse 620 300", "wait 6");
	static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static Transform[] Children(string name){
		var t = GameObject.Find(name).transform;
		return Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();
	}
	static float Alpha(string panel) => Find<CanvasGroup>(panel).alpha;

	[Fact]
	public void MenuSwarmFollowsTheMouseAndPlayOpensTheLevelSelect(){
		Run("mouse 700 300", "wait 2");
		Assert.All(Children("MenuSwarmHolder"), f => Assert.InRange(f.position.x, 4f, 6f));
		Run("click Play", "wait 1.1");
		Assert.Equal("LevelSelect", Player.scene);
		Assert.Contains("Fader plays FadeIn", output.ToString());
		Assert.Equal(0.1f, Find<AudioSource>("GlobalGameManager").volume);
	}

	[Fact]
	public void LevelSelectLaysOutNumberedButtonsAndOpensAnUnlockedLevel(){
		Run("click Play", "wait 1.1");
		var buttons = Children("LevelButtonsSpawner");
		Assert.Equal(["1", "2", "3", "4", "5", "6", "7"], buttons.Select(b => b.GetChild(0).GetComponent<Text>().text));
		Assert.Equal("(0, 150)", ((RectTransform)buttons[1]).anchoredPosition.ToString());
		Assert.Equal("(0, -150)", ((RectTransform)buttons[6]).anchoredPosition.ToString());
		Assert.Equal([true, false, false, false, false, false, false], buttons.Select(b => b.GetComponent<Button>().interactable));
		Run("click 1", "wait 1.1");
		Assert.Equal("Level1", Player.scene);
	}

	[Fact]
	public void SwarmGathersThenChasesTheMouseAndTheCameraFollowsInsideTheCorners(){
		ToLevel(1);
		Run("mouse 620 300", "wait 0.4");
		Assert.All(Children("SwarmHolder"), f => Assert.InRange(f.position.x, -0.3f, 0.3f));
		Run("wait 1.5");
		Assert.All(Children("SwarmHolder"), f => Assert.True(f.position.x > 3));
		Assert.Equal("(1.33, 0)", GameObject.Find("Main Camera").transform.position.ToString());
	}

	[Fact]
	public void FliesEatTheFoodGrowingUntilItGoes(){
		ToLevel(1);
		Run("mouse 620 300", "wait 2.5");
		var food = Find<EatableController>("Food");
		Assert.InRange(food.health, 1, 1499);
		Assert.StartsWith("eaten", food.GetComponent<SpriteRenderer>().sprite.name);
		Assert.All(Children("SwarmHolder"), f => Assert.True(f.localScale.x > 0.2f));
		Run("wait 3");
		Assert.Null(GameObject.Find("Food"));
	}

	[Fact]
	public void StickyCatchesTheFliesAndTurnsAndTheHandFollowsItsTarget(){
		ToLevel(1);
		Run("mouse 180 300", "wait 3");
		var flies = Children("Scaler");
		Assert.Equal(12, flies.Length);
		Assert.All(flies, f => Assert.True(f.GetComponent<FlyController>().stuck && f.GetComponent<Rigidbody2D>().isKinematic && !f.GetComponent<TrailRenderer>().enabled));
		Assert.Empty(Find<SwarmController>("SwarmCommander").swarmObjects);
		Assert.NotEqual(0, GameObject.Find("Sticky").transform.eulerAngles.z);
		Assert.Equal(GameObject.Find("HandTarget").transform.position.ToString(), GameObject.Find("Hand").transform.position.ToString());
	}

	[Fact]
	public void TimerCountsDownAndEatingAllTheFoodWinsAndSaves(){
		ToLevel(1);
		Run("wait 1");
		Assert.Equal("19 sec", Find<Text>("TimeText").text);
		EatFood();
		Assert.Equal(1, Alpha("WinPanel"));
		Assert.Equal(1, PlayerPrefs.GetInt("save"));
	}

	[Fact]
	public void NextRetryAndLevelSelectLeaveTheLevel(){
		ToLevel(1);
		EatFood();
		Run("click Next", "wait 1.1");
		Assert.Equal("Level2", Player.scene);
		Assert.Contains("sound clap", output.ToString());
		Assert.Equal(0.2f, Find<AudioSource>("GlobalGameManager").volume);
		Run("key R", "wait 1.1");
		EatFood();
		Run("click Retry", "wait 1.1");
		Assert.Equal(3, output.ToString().Split("scene Level2").Length - 1);
		EatFood();
		Run("click Level select", "wait 1.1");
		Assert.Equal("LevelSelect", Player.scene);
	}

	[Fact]
	public void FaderSortsAboveTheGameAndTheGizmosDrawTheViewAndCorners(){
		ToLevel(1);
		Assert.True(Find<Canvas>("Fader").sortingOrder > Find<Canvas>("GameCanvas").sortingOrder);
		Assert.Equal("Below", Find<MeshRenderer>("TextMesh").sortingLayerName);
		Run("show");
		Assert.Contains("gizmo Color { r = 0, g = 1, b = 1, a = 1 } cube at (0, 0) size (13.33, 10)", output.ToString());
		Assert.Contains("gizmo Color { r = 1, g = 0, b = 0, a = 1 } cube at (0, 0) size (16, 10)", output.ToString());
	}

	[Fact]
	public void ProgressIsSavedOnlyForTheFurthestLevelAndUnlocksAfterARestart(){
		ToLevel(1);
		EatFood();
		Run("click Level select", "wait 1.1", "click 1", "wait 1.1");
		EatFood();
		Assert.Equal(1, PlayerPrefs.GetInt("save"));
		Play.Start();
		Run("click Play", "wait 1.1");
		Assert.Equal([true, true, false], Children("LevelButtonsSpawner").Take(3).Select(b => b.GetComponent<Button>().interactable));
	}

	[Fact]
	public void LockedLevelsAndHiddenPanelsDoNothing(){
		Run("click Play", "wait 1.1", "click 2", "wait 1.1");
		Assert.Equal("LevelSelect", Player.scene);
		Run("click 1", "wait 1.1", "click Next", "click Retry", "click Level select", "wait 1.1");
		Assert.Equal("Level1", Player.scene);
		Assert.DoesNotContain("sound clap", output.ToString());
	}

	[Fact]
	public void LoseComesFromTheTimeOrTheLastFlyButNotAfterAWin(){
		ToLevel(1);
		Run("wait 20");
		Assert.Equal(1, Alpha("LosePanel"));
		Run("key R", "wait 1.1", "mouse 180 300", "wait 3");
		Assert.Equal(1, Alpha("LosePanel"));
		Run("key R", "wait 1.1");
		EatFood();
		Run("wait 20");
		Assert.Equal(0, Alpha("LosePanel"));
	}

	[Fact]
	public void TheLastLevelHidesNextAndSaysTheGameIsWon(){
		PlayerPrefs.SetInt("save", 6);
		ToLevel(7);
		Assert.Null(GameObject.Find("NextButton"));
		EatFood();
		Assert.Equal("YOU WON THE GAME, GJ", Find<Text>("CongratsText").text);
	}

	[Fact]
	public void LitFliesLeaveTheSwarmAndFallThroughTheFoodWithoutEating(){
		ToLevel(1);
		Run("mouse 620 510", "wait 7");
		Assert.Equal(0, GameObject.Find("SwarmHolder").transform.childCount);
		Assert.All(GameObject.FindGameObjectsWithTag("Fly"), f => Assert.True(f.GetComponent<FlyController>().lit && f.transform.position.y < -1));
		Assert.Equal(1500, Find<EatableController>("Food").health);
	}
}
