/// <summary>
/// Covers the map scene and the final scene. The first test saves stage 2 and checks the unlocked
/// house, its one-time opening effect, which presses load a level, and the in-level return to the
/// map. The theory opens scene 7 with and without saved d1 to d3 choices and checks which
/// decoration sprites it shows.
/// </summary>
public class MapTests
{
	[Fact]
	public void Map_marks_and_opens_the_saved_house_and_a_press_loads_an_unlocked_level()
	{
		Menu menu = Start();
		Scene(3, "level2", () => InLevelMenu());
		PlayerPrefs.SetInt("stage", 2);
		menu.Play();
		Run(0.1f);
		MapControll map = Find<MapControll>();
		// Only the saved house, index 2, is highlighted.
		Assert.Equal(new[] { false, false, true, false, false, false }, map.hous.Select(h => h.GetComponent<Scale>().enabled));
		Assert.Equal(map.hous[2].transform.position, map.effect.transform.position);
		Assert.Equal(("open", 1), (map.hous[2].GetComponent<SpriteRenderer>().sprite.name, PlayerPrefs.GetInt("open2")));
		// The opening sparkle exists at first and is gone after 2 s.
		Assert.NotNull(Find<fire>());
		Run(2);
		Assert.Null(Find<fire>());

		// House i sits at x = 2i - 5, so x = 1 is house 3, beyond the saved stage 2, and the map
		// stays.
		Click(1, 0);
		Run(1);
		Assert.Equal(1, Application.loadedLevel);
		Click(-3, 0);
		Run(0.4f);
		Assert.Equal(1, Application.loadedLevel);
		Run(0.2f);
		// x = -3 is house 1; its scene 3 loads between 0.4 s and 0.6 s after the click.
		Assert.Equal(3, Application.loadedLevel);

		Find<GMenu>().GoToMap();
		Run(2 / 60f);
		map = Find<MapControll>();
		Assert.Equal("open", map.hous[2].GetComponent<SpriteRenderer>().sprite.name);
		// On the return, "open2" is already saved, so the house shows open without a new sparkle.
		Assert.Null(Find<fire>());
		Assert.NotNull(Find<GBNHZshowReward>());
		Find<GMenu>().Replay();
		Run(2 / 60f);
		Assert.Null(Find<GBNHZshowReward>());

		Find<GMenu>().SoundOff();
		Press(-3, 0);
		Frame();
		// With sound off, a press alone loads the level in the same frame.
		Assert.Equal(3, Application.loadedLevel);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Final_scene_shows_the_decorations_chosen_in_level_3(bool chosen)
	{
		lvl5end end = null;
		Open(7, () =>
		{
			// Set inside the build, before the scene's end object reads them.
			if (chosen)
			{
				PlayerPrefs.SetInt("d1", 2);
				PlayerPrefs.SetInt("d2", 1);
				PlayerPrefs.SetInt("d3", 2);
			}
			end = Make("End", components: typeof(lvl5end)).GetComponent<lvl5end>();
			end.decor = Enumerable.Range(0, 3).Select(i => Make("decor" + i, components: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>()).ToArray();
			(end.dec1, end.dec2, end.dec3) = (Sprites("a", 3), Sprites("b", 3), Sprites("c", 3));
		});
		// Saved values pick the sprite index, e.g. d1 = 2 → "a2"; with nothing saved each index is
		// 0.
		Assert.Equal(chosen ? new[] { "a2", "b1", "c2" } : new[] { "a0", "b0", "c0" }, end.decor.Select(d => d.sprite.name));
	}
}
