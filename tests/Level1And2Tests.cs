/*
 * Drives scenes 2 and 3 through their whole run. Each builder opens its scene through Open and
 * fills the level controller's fields with hand-made objects. The tests later find those objects
 * again by name, tag or position. The voice source goes into a static field, so assertions here
 * and in Level5Tests can count the prompts played. Level 1 tests drag items onto the basket body
 * and check panels, check marks and stage changes. The Level 2 test calls the dressing buttons
 * directly, then delivers items by holding the pointer over homes. Each run ends by checking the
 * loaded scene and the saved "stage".
 */
using System.Collections.Generic;

public class Level1And2Tests
{
	/// <summary>
	/// Drop point for level 1; the "home" body is placed here, so dragging an item to this point is
	/// how the tests mark it.
	/// </summary>
	static readonly Vector3 Basket = new Vector3(0, -3, 0);
	/// <summary>
	/// Static so Level5Tests can read it after calling Level1; each builder overwrites it, so it
	/// always holds the source of the latest level opened.
	/// </summary>
	internal static AudioSource voice;

	/// <summary>Level 1: fifteen wanted items, five on each stage's panel, and a decoy whose collider is on.</summary>
	internal static lvl1Contrl Level1(int spawns = 16)
	{
		// Assigned only when Open runs the build callback during the scene load, so it is non-null
		// only after Open returns.
		lvl1Contrl level = null;
		Open(2, () =>
		{
			level = Make("Level", components: typeof(lvl1Contrl)).GetComponent<lvl1Contrl>();
			// Five wanted names per stage (prefixes a, b, c), then the decoy "x"; Take(spawns)
			// below pairs the first names with spawn points, so this order matters.
			string[] names = "a0 a1 a2 a3 a4 b0 b1 b2 b3 b4 c0 c1 c2 c3 c4 x".Split(' ');
			level.obj = names.Select(n =>
			{
				GameObject item = Prefab(n, typeof(CircleCollider2D), typeof(lvl1Obj));
				item.tag = "enemy";
				// Only the decoy starts with an enabled collider; a test checks that dragging it
				// still leaves it where it was and places no check mark.
				item.GetComponent<CircleCollider2D>().enabled = n == "x";
				return item;
			}).ToArray();
			// Spawn i sits at (i - 8, 3), so 16 spawns span x = -8..7; passing 15 leaves one item
			// without a point, which the third test relies on.
			level.spawn = names.Take(spawns).Select((n, i) => Make("spawn" + i, i - 8, 3)).ToArray();
			(level.objList, level.endObj) = (new List<GameObject>(), new List<GameObject>());
			// The three stage panels start hidden; the tests expect the current stage's panel to
			// be active once the level runs.
			level.allPanel = "abc".Select(c => Make("Panel" + c, active: false)).ToArray();
			// Panel(1), for example, gets children named "b0(Clone)" to "b4(Clone)", matching the
			// clone names of that stage's items.
			GameObject[] Panel(int p) => Enumerable.Range(0, 5).Select(i => Make("abc"[p] + i.ToString() + "(Clone)", parent: level.allPanel[p].transform)).ToArray();
			(level.panel1, level.panel2, level.panel3) = (Panel(0), Panel(1), Panel(2));
			level.galka = Prefab("Check", typeof(RectTransform));
			// Scaled to 3 here, so the later assertion of local scale 1 on the placed mark shows
			// it was resized when placed.
			level.galka.transform.localScale = new Vector3(3, 3, 3);
			level.galka.tag = "check";
			level.strelka = Make("Arrow");
			level.effect = Prefab("Sparkle", typeof(fire));
			// Both end objects start hidden and must both be active after the third stage.
			level.end = new[] { Make("End0", active: false), Make("End1", active: false) };
			Body("Basket", "home", Basket.x, Basket.y);
			voice = Voice();
		});
		return level;
	}

	/// <summary>
	/// Looks items up by clone name in endObj; First throws if the name is absent, so call it
	/// before the item is destroyed.
	/// </summary>
	static GameObject Item(lvl1Contrl level, string name) => level.endObj.First(o => o.name == name + "(Clone)");

	[Fact]
	public void Level_1_marks_five_items_a_stage_for_three_stages_then_returns_to_the_map()
	{
		lvl1Contrl level = Level1();
		for (int stage = 0; stage < 3; stage++)
		{
			Assert.True(level.allPanel[stage].activeSelf);
			for (int i = 0; i < 5; i++)
			{
				GameObject item = Item(level, "abc"[stage] + i.ToString());
				Drag(item.transform.position, Basket);
				// Unity's overloaded == reports a destroyed object as null; Assert.Null would see
				// the still-existing C# reference and fail.
				Assert.True(item == null);
			}
		}
		Assert.True(level.end[0].activeSelf && level.end[1].activeSelf);
		Assert.DoesNotContain(level.allPanel, p => p.activeSelf);
		// The single prompt is the one played when the level opens; Final adds the second.
		Assert.Single(voice.played);

		level.Final();
		Assert.Equal(2, voice.played.Count);
		// The return is delayed: scene 2 is still loaded after 1.1 s, and the map (scene 1)
		// appears within 0.2 s more, with "stage" raised from 0 (set by Open) to 1.
		Run(1.1f);
		Assert.Equal(2, Application.loadedLevel);
		Run(0.2f);
		Assert.Equal((1, 1), (Application.loadedLevel, PlayerPrefs.GetInt("stage")));
	}

	[Fact]
	public void Level_1_lets_only_the_stage_items_be_picked_and_marks_only_wanted_ones()
	{
		lvl1Contrl level = Level1();
		// "b0" belongs to the second stage and "x" is the decoy; neither may move during stage
		// one.
		GameObject later = Item(level, "b0"), decoy = Item(level, "x");
		Vector3 laterStart = later.transform.position, decoyStart = decoy.transform.position;
		Press(laterStart.x, laterStart.y);
		Frame();
		Move(5, -1);
		Frame();
		// The held pointer moved away, yet the later-stage item stayed put, so it was never picked
		// up.
		Assert.Equal(laterStart, later.transform.position);
		Release();
		Frame();

		Drag(decoyStart, Basket);
		Assert.Equal(decoyStart, decoy.transform.position);
		Assert.Null(GameObject.FindGameObjectWithTag("check"));

		GameObject wanted = Item(level, "a0");
		Drag(wanted.transform.position, Basket);
		Assert.True(wanted == null);
		Transform check = GameObject.FindGameObjectWithTag("check").transform;
		// The check mark must sit under the first panel, the parent of panel1[0], at unit scale.
		Assert.Equal((level.panel1[0].transform.parent, 1f), (check.parent, check.localScale.x));
	}

	[Fact]
	public void Level_1_places_only_the_new_stage_items_when_one_is_left_over()
	{
		lvl1Contrl level = Level1(spawns: 15);
		for (int i = 0; i < 5; i++) Drag(Item(level, "a" + i).transform.position, Basket);
		Assert.True(level.allPanel[1].activeSelf);
		// After the five "a" items go, fifteen items are expected at the spawn height y = 3 and
		// exactly one left in objList.
		Assert.Equal(15, level.endObj.Count(o => o.transform.position.y == 3));
		Assert.Single(level.objList);
	}

	/// <summary>Level 2: four parts to dress, then four items to deliver to the homes of their names.</summary>
	static (lvl2Contrl, lvl2next) Level2()
	{
		(lvl2Contrl, lvl2next) level = default;
		// Scene 3 gets a dressing controller, whose seventh part doubles as the delivery root.
		Open(3, () =>
		{
			lvl2Contrl dress = Make("Dress", components: typeof(lvl2Contrl)).GetComponent<lvl2Contrl>();
			dress.panel = Enumerable.Range(0, 4).Select(i => Make("Tab" + i, active: false)).ToArray();
			GameObject tabs = Make("Tabs");
			dress.button = Enumerable.Range(0, 4).Select(i => Button("TabButton" + i, tabs.transform)).ToArray();
			// Seven parts at (0, -5), the first five active; obj[5] is the one AddCount reveals
			// and obj[6] holds the delivery.
			dress.obj = Enumerable.Range(0, 7).Select(i => Make("Part" + i, 0, -5, null, i < 5, typeof(SpriteRenderer))).ToArray();
			dress.count = new int[4];
			GameObject delivery = dress.obj[6];
			lvl2next send = delivery.AddComponent<lvl2next>();
			// Items A to D stand at x = -4.5, -1.5, 1.5, 4.5 and y = -3; the homes below share
			// those x values at y = 3 and carry the same names.
			send.obj = "ABCD".Select((c, i) => Body(c.ToString(), "Untagged", 3 * i - 4.5f, -3, typeof(lvl2obj))).ToList();
			for (int i = 0; i < 4; i++) Body("ABCD"[i].ToString(), "home", 3 * i - 4.5f, 3).transform.parent = delivery.transform;
			send.obj.ForEach(o => o.transform.parent = delivery.transform);
			// A "Finish" body at the origin; the delivery loop presses at (0, 0) to grab whichever
			// item waits there.
			Body("Mailbox", "Finish", 0, 0).transform.parent = delivery.transform;
			send.effect = Prefab("Sparkle", typeof(fire));
			send.endObj = new[] { Make("End0", active: false), Make("End1", active: false) };
			voice = Voice();
			level = (dress, send);
		});
		return level;
	}

	/// <summary>
	/// Home of a named item, e.g. 'C' → (3·2 - 4.5, 3) = (1.5, 3).
	/// </summary>
	static Vector3 Home(char name) => new Vector3(3 * "ABCD".IndexOf(name) - 4.5f, 3, 0);

	[Fact]
	public void Level_2_dresses_then_delivers_four_items_and_returns_to_the_map()
	{
		var (dress, send) = Level2();
		dress.ChanjePanel(0);
		dress.ChanjePanel(1);
		// Switching to tab 1 hides tab 0, shrinks button 1 to 0.8 and restores button 0 to scale
		// 1.
		Assert.Equal((false, true, 1f, 0.8f), (dress.panel[0].activeSelf, dress.panel[1].activeSelf, dress.button[0].transform.localScale.x, dress.button[1].transform.localScale.x));
		Sprite hat = new Sprite(), konvert = new Sprite();
		dress.ChanjeSprite(hat);
		dress.ChanjeKonvert(konvert);
		Assert.Equal((hat, konvert), (dress.obj[1].GetComponent<SpriteRenderer>().sprite, dress.obj[4].GetComponent<SpriteRenderer>().sprite));
		// Parts 0, 0, 1, 1 and 2 leave part 3 uncounted, so obj[5] stays hidden until AddCount(3).
		foreach (int part in new[] { 0, 0, 1, 1, 2 }) dress.AddCount(part);
		Assert.False(dress.obj[5].activeSelf);
		dress.AddCount(3);
		Assert.True(dress.obj[5].activeSelf);

		dress.Next();
		// Next hides obj[5] and the tab buttons' parent at once.
		Assert.False(dress.obj[5].activeSelf || dress.button[0].transform.parent.gameObject.activeSelf);
		Run(1.4f);
		Assert.False(dress.obj[6].activeSelf);
		Run(0.2f);
		// The delivery root appears between 1.4 s and 1.6 s after Next, with part 3 moved to (0,
		// 1.1) and a second prompt played.
		Assert.True(dress.obj[6].activeSelf);
		Assert.Equal((0f, 1.1f, 2), (dress.obj[3].transform.position.x, dress.obj[3].transform.position.y, voice.played.Count));

		for (int delivered = 0; delivered < 4; delivered++)
		{
			Assert.False(send.endObj[0].activeSelf);
			Press(0, 0);
			Frame();
			// Exactly one item is expected at the origin at a time; Single throws if none or
			// several are there.
			GameObject item = send.obj.Single(o => o.transform.position.x == 0 && o.transform.position.y == 0);
			char wrong = "ABCD".First(c => c != item.name[0]);
			Move(Home(wrong).x, Home(wrong).y);
			Run(2 / 60f);
			// Hovering over another item's home must not deliver it.
			Assert.Contains(item, send.obj);
			Move(Home(item.name[0]).x, Home(item.name[0]).y);
			Run(2 / 60f);
			Release();
			Frame();
			// Releasing over the matching home removes the item from obj and destroys it.
			Assert.DoesNotContain(item, send.obj);
			Assert.True(item == null);
		}
		Assert.True(send.endObj[0].activeSelf && send.endObj[1].activeSelf);
		send.Final();
		Frame();
		// One frame after Final the map is loaded and "stage" holds 2.
		Assert.Equal((1, 2), (Application.loadedLevel, PlayerPrefs.GetInt("stage")));
	}
}
