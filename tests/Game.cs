// Test helpers: every test starts the game from a clean engine through the start's menu, as the
// Unity player would, then runs its job through frames, the pointer and the UI's button calls.
// The global usings are the namespaces and helpers that every test file uses.
global using System;
global using System.Linq;
global using UnityEngine;
global using UnityEngine.UI;
global using Xunit;
global using static Game;
global using static Scenes;
global using static UnityEngine.Engine;
global using Object = UnityEngine.Object;
using System.Globalization;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static Menu Start(bool russian = false)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(russian ? "ru-RU" : "en-US");
		return Scenes.Boot();
	}

	/// <summary>Boots, presses Play and, on the map, the house that opens this scene, which the test
	/// builds beside the in-level menu.</summary>
	public static GMenu Open(int scene, Action build, bool russian = false)
	{
		Menu menu = Start(russian);
		Engine.Scene(scene, "scene" + scene, () => { Scenes.InLevelMenu(); build(); });
		PlayerPrefs.SetInt("stage", scene - 2);
		menu.Play();
		Engine.Run(0.1f);
		Click(2 * (scene - 2) - 5, 0);
		Engine.Run(0.6f);
		Assert.Equal(scene, Application.loadedLevel);
		return Find<GMenu>();
	}

	public static void Click(float x, float y)
	{
		Engine.Press(x, y);
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
	}

	/// <summary>Presses at one point, moves the held pointer to another, lets two frames pass there
	/// (the drag, then the physics) and releases.</summary>
	public static void Drag(Vector3 from, Vector3 to)
	{
		Engine.Press(from.x, from.y);
		Engine.Frame();
		Engine.Move(to.x, to.y);
		Engine.Run(2 / 60f);
		Engine.Release();
		Engine.Frame();
	}

	/// <summary>The level's voice prompts, three in each language.</summary>
	public static AudioSource Voice()
	{
		Ozvuchka voice = Scenes.Make("Voice", components: new[] { typeof(AudioSource), typeof(Ozvuchka) }).GetComponent<Ozvuchka>();
		voice.clipRu = Scenes.Clips("ru", 3);
		voice.clipEng = Scenes.Clips("en", 3);
		return voice.GetComponent<AudioSource>();
	}

	public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

	public static string Icon(GameObject button) => button.GetComponent<Image>().overrideSprite.name;
}
