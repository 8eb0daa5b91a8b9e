// The start: does the Unity player's part. It builds the menu scene (0, "menu") and the map
// (1, "lvl") in code, with blank placeholder art and sound, on the engine stand-in in stubs/;
// then it runs frames, prints what the menu shows, presses Play and prints where that leads.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>The scenes that the game's scripts are joined in, built as the Unity editor would hold them.</summary>
public static class Scenes
{
	public static Sprite[] Sprites(string name, int count) =>
		Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

	public static AudioClip[] Clips(string name, int count) =>
		Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray();

	/// <summary>A scene object at a point, under a parent if one is given, with the components named.</summary>
	public static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, bool active = true, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	/// <summary>A pressable object: a circle collider of radius 0.5 at a point, with a tag.</summary>
	public static GameObject Body(string name, string tag, float x, float y, params Type[] components)
	{
		GameObject go = Make(name, x, y, null, true, components);
		go.tag = tag;
		go.AddComponent<CircleCollider2D>();
		return go;
	}

	public static GameObject Button(string name, Transform parent = null) => Make(name, 0, 0, parent, true, typeof(RectTransform), typeof(Image));

	public static void Register()
	{
		Engine.Scene(0, "menu", Menu);
		Engine.Scene(1, "lvl", Map);
	}

	/// <summary>A clean engine with the game started: the menu loaded and its first frames run.</summary>
	public static Menu Boot()
	{
		Engine.Reset();
		Register();
		Application.LoadLevel(0);
		Engine.Run(0.1f);
		return Object.FindObjectOfType<Menu>();
	}

	public static void Menu()
	{
		GameObject musicPrefab = Engine.Prefab("Music", typeof(AudioSource), typeof(Music));
		musicPrefab.tag = "sound";
		Music music = musicPrefab.GetComponent<Music>();
		music.sourse = musicPrefab.GetComponent<AudioSource>();
		music.sourse.clip = Clips("music", 1)[0];
		Make("MP", components: typeof(MP)).GetComponent<MP>().pref = new[] { musicPrefab };

		Menu menu = Make("Menu", components: typeof(Menu)).GetComponent<Menu>();
		menu.buttonClick = menu.gameObject.AddComponent<AudioSource>();
		menu.click = new AudioClip { name = "click" };
		menu.button = new[] { Button("SoundButton"), Button("MusicButton") };
		menu.sprite = Sprites("menuIcon", 4);
		menu.VkFb = new[] { Make("VkButton", active: false), Make("FbButton", active: false) };
		menu.Vk = "https://example.com/vk";
		menu.Fb = "https://example.com/fb";
		menu.rateURL = "https://example.com/rate";
		menu.moreGame = "https://example.com/more";
		menu.show = Engine.Prefab("Interstitial", typeof(LANRIDORShow));
		menu.showPreff = Engine.Prefab("Reward", typeof(GBNHZshowReward));
	}

	/// <summary>The in-level menu that every scene past the main menu holds.</summary>
	public static GMenu InLevelMenu()
	{
		GMenu menu = Make("GMenu", components: new[] { typeof(AudioSource), typeof(GMenu) }).GetComponent<GMenu>();
		menu.ClipSource = menu.gameObject.AddComponent<AudioSource>();
		menu.buttonClick = menu.gameObject.AddComponent<AudioSource>();
		menu.Clip = Clips("sound", 6);
		menu.click = new AudioClip { name = "click" };
		menu.MusicButton = new[] { Button("SoundButton"), Button("MusicButton") };
		menu.sprite = Sprites("icon", 4);
		menu.panel = new[] { Make("PanelRu", active: false), Make("PanelEng", active: false) };
		menu.pausePanel = Make("Pause", active: false);
		menu.showPref = Engine.Prefab("Interstitial", typeof(LANRIDORShow));
		menu.rewardPref = Engine.Prefab("Reward", typeof(GBNHZshowReward));
		Make("Camera", components: typeof(Camera)).transform.position = new Vector3(0, 0, -10);
		return menu;
	}

	public static void Map()
	{
		InLevelMenu();
		MapControll map = Make("Map", components: typeof(MapControll)).GetComponent<MapControll>();
		map.obj = new[] { Make("Houses"), Make("Road"), Make("RatePanel", active: false) };
		map.effect = Make("Marker");
		GameObject sparkle = Engine.Prefab("Sparkle", typeof(fire));
		map.hous = Enumerable.Range(0, 6).Select(n =>
		{
			GameObject house = Body(n.ToString(), "home", 2 * n - 5, 0, typeof(SpriteRenderer), typeof(LevelOpen), typeof(Scale));
			house.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "locked" };
			house.GetComponent<LevelOpen>().sprite = new Sprite { name = "open" };
			house.GetComponent<LevelOpen>().effect = sparkle;
			Scale scale = house.GetComponent<Scale>();
			scale.enabled = false;
			scale.ScaleValue = 0.2f;
			scale.time = 1;
			return house;
		}).ToArray();
	}

	static int Main()
	{
		Menu menu = Boot();
		Console.WriteLine("Menu: sound icon " + menu.button[0].GetComponent<Image>().overrideSprite.name +
			", music icon " + menu.button[1].GetComponent<Image>().overrideSprite.name +
			", social button " + (menu.VkFb[0].activeSelf ? "Vk" : "Fb"));
		menu.Play();
		Engine.Run(1);
		MapControll map = Object.FindObjectOfType<MapControll>();
		Console.WriteLine("Scene " + Application.loadedLevel + " loaded, current house " + map.hous[map.stage].name);
		return 0;
	}
}
