// The host's part of Unity for the game: builds the scenes that the scripts expect on the stand-in in stubs/UnityEngine
// and plays them from standard input, one command a line: mouse X Y, wait S, key K, click NAME, show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Play {
	public static void Main(){
		Start();
		for(string line; (line = Console.ReadLine()) != null;) Command(line);
	}

	public static void Start(){
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Player.scenes["Menu"] = BuildMenu;
		Player.scenes["LevelSelect"] = BuildLevelSelect;
		for(int i = 1; i <= 7; i++) Player.scenes["Level" + i] = BuildLevel;
		Player.Start("Menu");
	}

	public static void Command(string line){
		var words = line.Split(' ', 2);
		switch(words[0]){
		case "mouse":
			var xy = words[1].Split(' ').Select(s => float.Parse(s)).ToArray();
			Input.mousePosition = new Vector3(xy[0], xy[1], 0);
			break;
		case "wait":
			for(int i = (int)Math.Round(double.Parse(words[1]) / Player.step); i > 0; i--) Player.Frame();
			break;
		case "key":
			Input.Press(Enum.Parse<KeyCode>(words[1]));
			break;
		case "click":
			GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Button>())
				.FirstOrDefault(b => b != null && b.interactable && Open(b.transform)
					&& (b.gameObject.name == words[1] || b.transform.childCount > 0 && b.transform.GetChild(0).GetComponent<Text>()?.text == words[1]))
				?.onClick.Invoke();
			break;
		case "show":
			Console.WriteLine("scene " + Player.scene);
			foreach(var g in GameObject.all.Where(g => g.transform.parent == null).ToList()) Show(g, "");
			foreach(var g in GameObject.all.Where(g => g.activeInHierarchy).ToList()) g.SendMessage("OnDrawGizmos");
			break;
		}
	}

	static bool Open(Transform t) => t == null || t.GetComponent<CanvasGroup>() is not { interactable: false } && Open(t.parent);

	static void Show(GameObject g, string indent){
		if(!g.activeSelf) return;
		Console.WriteLine(indent + g.name + string.Concat(g.components.Select(c => c switch {
			RectTransform t => " at " + t.anchoredPosition,
			Transform t => " at " + t.position + (t.localScale.x == 1 ? "" : " scale " + t.localScale) + (t.eulerAngles.z == 0 ? "" : " rotation " + t.eulerAngles.z % 360),
			Text t => " \"" + t.text + "\"",
			CanvasGroup p => " alpha " + p.alpha,
			Button b => b.interactable ? "" : " locked",
			SpriteRenderer s => " sprite " + s.sprite.name,
			AudioSource s => " volume " + s.volume,
			Canvas k => " order " + k.sortingOrder,
			MeshRenderer m => " layer " + m.sortingLayerName,
			TrailRenderer t => t.enabled ? " trail" : "",
			FlyController f => f.lit ? " lit" : "",
			_ => ""
		})));
		for(int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, indent + "  ");
	}

	static GameObject Make(string name, float x = 0, float y = 0, float scale = 1, GameObject parent = null){
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(scale, scale, 1);
		g.transform.parent = parent?.transform;
		return g;
	}

	static GameObject Prefabs(){
		var prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		return prefabs;
	}

	static GameObject MakeCamera(){
		var camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	static void MakeSwarm(GameObject holder){
		var fly = Make("Fly", scale: 0.2f, parent: Prefabs());
		fly.tag = "Fly";
		fly.AddComponent<Rigidbody2D>().drag = 3;
		fly.AddComponent<CircleCollider2D>();
		fly.AddComponent<TrailRenderer>();
		var flyController = fly.AddComponent<FlyController>();
		flyController.speed = 10;
		flyController.movementJitter = 5;
		var swarm = Make("SwarmCommander").AddComponent<SwarmController>();
		swarm.swarmObject = fly;
		swarm.swarmHolder = holder;
		swarm.startingSwarmCount = 12;
	}

	static void MakeButton(string name, string label, GameObject parent, params UnityAction[] calls){
		var button = Make(name, parent: parent).AddComponent<Button>();
		Make("Label", parent: button.gameObject).AddComponent<Text>().text = label;
		foreach(var call in calls) button.onClick.AddListener(call);
	}

	static CanvasGroup MakePanel(string name, GameObject parent){
		var panel = Make(name, parent: parent).AddComponent<CanvasGroup>();
		panel.alpha = 0;
		panel.interactable = panel.blocksRaycasts = false;
		return panel;
	}

	static void BuildMenu(){
		var global = Make("GlobalGameManager");
		global.AddComponent<DontDestroyOnLoad>();
		var ggm = global.AddComponent<GlobalGameManager>();
		ggm.bzzSource = global.AddComponent<AudioSource>();
		ggm.levels = Enumerable.Range(1, 7).Select(i => {
			var level = Make("Level" + i, parent: global).AddComponent<Level>();
			level.levelString = "Level" + i;
			return level;
		}).ToList();
		var fader = Make("Fader");
		fader.tag = "Fader";
		fader.AddComponent<Canvas>();
		fader.AddComponent<FaderCanvas>();
		fader.AddComponent<Animator>();
		fader.AddComponent<DontDestroyOnLoad>();
		ggm.menuSwarmHolder = Make("MenuSwarmHolder");
		ggm.menuSwarmHolder.AddComponent<DontDestroyOnLoad>();
		MakeSwarm(ggm.menuSwarmHolder);
		Make("MenuGameManager").AddComponent<MenuGameManager>();
		MakeButton("PlayButton", "Play", null, Make("Menu").AddComponent<Menu>().GoToLevelSelect);
		MakeCamera();
	}

	static void BuildLevelSelect(){
		var button = new GameObject("LevelButton");
		button.AddComponent<RectTransform>();
		button.transform.parent = Prefabs().transform;
		button.AddComponent<Button>();
		Make("Label", parent: button).AddComponent<Text>();
		var spawner = Make("LevelButtonsSpawner").AddComponent<LevelButtonsSpawner>();
		spawner.buttonObj = button;
		spawner.offsetTransform = new GameObject("Offset").AddComponent<RectTransform>();
		spawner.offsetTransform.anchoredPosition = new Vector2(-150, 150);
		MakeCamera();
	}

	static void BuildLevel(){
		var manager = Make("GameManager");
		var gm = manager.AddComponent<GameManager>();
		gm.timeLimit = 20;
		var sounds = manager.AddComponent<SoundManager>();
		sounds.munchClip = new AudioClip{ name = "munch" };
		sounds.clapClip = new AudioClip{ name = "clap" };
		MakeSwarm(Make("SwarmHolder"));

		var food = Make("Food", 5, 0, 2);
		food.tag = "Eatable";
		food.AddComponent<SpriteRenderer>().sprite = new Sprite{ name = "food" };
		food.AddComponent<PolygonCollider2D>();
		var eatable = food.AddComponent<EatableController>();
		eatable.health = 1500;
		eatable.eatSprites = Enumerable.Range(1, 4).Select(i => new Sprite{ name = "eaten" + i }).ToList();

		var sticky = Make("Sticky", -5, 0, 1.5f);
		sticky.AddComponent<PolygonCollider2D>();
		sticky.AddComponent<StickyController>().scaler = Make("Scaler", -5, 0, 1.5f, sticky);
		sticky.AddComponent<RotatingController>();

		var ring = Make("LightRing", 5, 3.5f, 3);
		ring.AddComponent<CircleCollider2D>().isTrigger = true;
		ring.AddComponent<LightAttractController>();
		var light = Make("Light", 5, 3.5f, 0.5f, ring);
		light.AddComponent<CircleCollider2D>();
		light.AddComponent<LightController>();

		var hand = Make("Hand", -3, -4);
		hand.AddComponent<Rigidbody2D>().isKinematic = true;
		hand.AddComponent<HandController>().moveTo = Make("HandTarget", -1, -4).transform;

		var camera = MakeCamera();
		var follow = camera.AddComponent<CameraFollow>();
		var draw = camera.AddComponent<CameraDraw>();
		follow.bottomLeft = draw.bottomLeft = Make("BottomLeft", -8, -5).transform;
		follow.topRight = draw.topRight = Make("TopRight", 8, 5).transform;

		var hint = Make("TextMesh", 0, 4);
		hint.AddComponent<MeshRenderer>();
		hint.AddComponent<TextMeshBelow>();

		var canvas = Make("GameCanvas");
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<GameCanvas>();
		var clap = canvas.AddComponent<ClapSound>();
		gm.timeText = Make("TimeText", parent: canvas).AddComponent<Text>();
		gm.winGroup = MakePanel("WinPanel", canvas);
		gm.congratsText = Make("CongratsText", parent: gm.winGroup.gameObject).AddComponent<Text>();
		gm.congratsText.text = "Level cleared!";
		MakeButton("NextButton", "Next", gm.winGroup.gameObject, gm.NextLevel, clap.PlayClapSound);
		gm.loseGroup = MakePanel("LosePanel", canvas);
		foreach(var panel in new[]{ gm.winGroup, gm.loseGroup }){
			MakeButton("RetryButton", "Retry", panel.gameObject, gm.RetryLevel, clap.PlayClapSound);
			MakeButton("LevelSelectButton", "Level select", panel.gameObject, gm.GoToLevelSelect, clap.PlayClapSound);
		}
	}
}
