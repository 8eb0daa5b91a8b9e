/// <summary>
/// Drives scenes 4 and 5. Level 3 is a cleaning pass with three tools, each wiping its own row of
/// tagged piece bodies, followed by three decoration tabs whose choices are saved to preferences.
/// Level 4 is six items sent by clicking their spawn points. Both builders fill the controllers
/// through Open, and both tests end by returning to the map with "stage" raised. The static voice
/// field lets Level5Tests count prompts after reopening these levels.
/// </summary>
public class Level3And4Tests
{
	internal static AudioSource voice;
	/// <summary>
	/// Tag and piece count per cleaning stage, in tool order: spray, broom, mop.
	/// </summary>
	static readonly (string tag, int count)[] Pieces = { ("enemy", 5), ("Finish", 6), ("home", 6) };

	/// <summary>
	/// One row per stage, e.g. stage 1 piece 2 → (-1, 0).
	/// </summary>
	static Vector3 Piece(int stage, int k) => new Vector3(2 * k - 5, 2 - 2 * stage, 0);

	/// <summary>Level 3: spray, broom and mop, each with its own slider and pieces, then the decoration panels.</summary>
	internal static lvl3Contrl Level3()
	{
		lvl3Contrl level = null;
		Open(4, () =>
		{
			level = Make("Level", components: typeof(lvl3Contrl)).GetComponent<lvl3Contrl>();
			level.panelObj = Enumerable.Range(0, 3).Select(i => Button("ToolButton" + i)).ToArray();
			// Three arrows, only the first visible at the start.
			level.strelka = Enumerable.Range(0, 3).Select(i => Make("Arrow" + i, active: i == 0)).ToArray();
			level.instrument = new[] { typeof(lvl3Sparay), typeof(lvl3metla), typeof(lvl3shvabra) }.Select(type =>
			{
				// Each tool starts hidden at (-1, -13), carrying a sound source, a collider and
				// its own script.
				GameObject tool = Make(type.Name, -1, -13, null, false, typeof(AudioSource), typeof(CircleCollider2D), type);
				// The three script types each expose slider and effect, so dynamic is used to set
				// those fields without naming each type.
				dynamic script = tool.GetComponent<MonoBehaviour>();
				script.slider = Make(type.Name + "Slider", active: false, components: typeof(Slider)).GetComponent<Slider>();
				script.effect = Prefab("Sparkle", typeof(fire));
				return tool;
			}).ToArray();
			for (int stage = 0; stage < 3; stage++)
				for (int k = 0; k < Pieces[stage].count; k++)
					Body("Piece", Pieces[stage].tag, Piece(stage, k).x, Piece(stage, k).y);
			// Six panels with only panel 3 open; the cleaning end is expected to close 3 and open
			// 4 and 5.
			level.panel = Enumerable.Range(0, 6).Select(i => Make("Panel" + i, active: i == 3)).ToArray();
			level.obj = new[] { Make("Room"), Make("EndButton", active: false), Make("NoPanel") };
			// curPanel starts on the placeholder "NoPanel" object.
			level.curPanel = level.obj[2];
			level.dekor = Enumerable.Range(0, 3).Select(i => Make("Decor" + i, components: typeof(SpriteRenderer))).ToArray();
			voice = Voice();
		});
		return level;
	}

	[Fact]
	public void Level_3_cleans_with_three_tools_in_order_then_saves_the_decorations()
	{
		lvl3Contrl level = Level3();
		level.Instrument(1);
		// Tool 1 is out of order at stage 0, so selecting it shows nothing.
		Assert.False(level.instrument[1].activeSelf);
		level.Instrument(0);
		Move(3, 5);
		Frame();
		Release();
		Frame();
		// Releasing tool 0 away from any piece hides it back at y = -13 and keeps its button.
		Assert.Equal((false, -13f, true), (level.instrument[0].activeSelf, level.instrument[0].transform.position.y, level.panelObj[0].activeSelf));

		for (int stage = 0; stage < 3; stage++)
		{
			level.Instrument(stage);
			// The slider is read through dynamic for the same reason as in the builder.
			Slider slider = ((dynamic)level.instrument[stage].GetComponent<MonoBehaviour>()).slider;
			Assert.True(slider.gameObject.activeSelf);
			for (int k = 0; k < Pieces[stage].count; k++)
			{
				Assert.Equal(stage, level.stage);
				Move(Piece(stage, k).x, Piece(stage, k).y);
				// Two frames over each piece; after the last piece of the row, the stage advances.
				Run(2 / 60f);
			}
			Assert.Equal((stage + 1, 1f, false), (level.stage, slider.value, level.instrument[stage].activeSelf));
			// A finished tool's button is dimmed to alpha 100/255.
			Assert.Equal(100 / 255f, level.panelObj[stage].GetComponent<Image>().color.a);
		}
		Assert.Equal((false, true, true, 2), (level.panel[3].activeSelf, level.panel[4].activeSelf, level.panel[5].activeSelf, voice.played.Count));

		Sprite red = new Sprite();
		Action<int>[] choose = { level.dec1, level.dec2, level.dec3 };
		for (int tab = 0; tab < 3; tab++)
		{
			Assert.False(level.obj[1].activeSelf);
			level.ChanjePanel(tab);
			// Opening a tab must close the previous one.
			Assert.True(level.panel[tab].activeSelf && (tab == 0 || !level.panel[tab - 1].activeSelf));
			// Values 1, 2, 3 are saved to d1, d2 and d3.
			choose[tab](tab + 1);
		}
		level.CahnjeColor(red);
		Assert.Equal(red, level.dekor[2].GetComponent<SpriteRenderer>().sprite);
		// The end button shows only once all three tabs have been used.
		Assert.True(level.obj[1].activeSelf);
		level.ChanjePanel(2);
		// Calling ChanjePanel on the open tab shuts it.
		Assert.False(level.panel[2].activeSelf);
		Assert.Equal((1, 2, 3), (PlayerPrefs.GetInt("d1"), PlayerPrefs.GetInt("d2"), PlayerPrefs.GetInt("d3")));

		level.End();
		Run(1.6f);
		// After End, the map is loaded within 1.6 s and "stage" is 3.
		Assert.Equal((1, 3), (Application.loadedLevel, PlayerPrefs.GetInt("stage")));
	}

	/// <summary>
	/// Spawn points in a row at y = -4, from x = -7.5 to 7.5 in steps of 3.
	/// </summary>
	static Vector3 Spawn(int i) => new Vector3(3 * i - 7.5f, -4, 0);

	/// <summary>Level 4: six items, each sent to its own finish.</summary>
	internal static lvl4Contrl Level4()
	{
		lvl4Contrl level = null;
		Open(5, () =>
		{
			level = Make("Level", components: typeof(lvl4Contrl)).GetComponent<lvl4Contrl>();
			level.spawn = Enumerable.Range(0, 6).Select(i => Make("Spawn" + i, Spawn(i).x, Spawn(i).y)).ToList();
			level.obj = Enumerable.Range(0, 6).Select(i =>
			{
				GameObject item = Prefab("Item" + i, typeof(CircleCollider2D), typeof(ObjLvl2));
				item.tag = "home";
				ObjLvl2 send = item.GetComponent<ObjLvl2>();
				// Each item gets its own "Finish" body straight above its spawn, at y = 4.
				send.finish = Body("Finish" + i, "Finish", Spawn(i).x, 4);
				(send.speed, send.endSprite, send.effect) = (20, new Sprite { name = "stamp" }, Prefab("Sparkle", typeof(fire)));
				send.galka = Make("Check" + i, active: false);
				send.EndSP = Button("Stamp" + i).GetComponent<Image>();
				return item;
			}).ToArray();
			// Only End1 starts visible; after the run End0 and End2 must show and End1 hide.
			level.end = Enumerable.Range(0, 3).Select(i => Make("End" + i, active: i == 1)).ToArray();
			voice = Voice();
		});
		return level;
	}

	[Fact]
	public void Level_4_sends_six_items_from_distinct_spawn_points_to_their_finish()
	{
		lvl4Contrl level = Level4();
		// The spawn list is expected empty right after opening.
		Assert.Empty(level.spawn);
		for (int i = 0; i < 6; i++)
		{
			Assert.False(level.end[0].activeSelf);
			Click(Spawn(i).x, Spawn(i).y);
			// One second per item to reach its finish before the next click.
			Run(1);
		}
		Assert.Equal((true, false, true), (level.end[0].activeSelf, level.end[1].activeSelf, level.end[2].activeSelf));
		Assert.All(level.obj.Select(o => o.GetComponent<ObjLvl2>()), o => Assert.True(o.galka.activeSelf && o.EndSP.sprite == o.endSprite));
		// No item script is left in the scene once all six are sent.
		Assert.Null(Find<ObjLvl2>());

		level.End();
		Run(1.6f);
		Assert.Equal((1, 4), (Application.loadedLevel, PlayerPrefs.GetInt("stage")));
	}
}
