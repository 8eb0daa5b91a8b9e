/// <summary>
/// Checks the settings toggles and link buttons of the start menu and of the in-level menu, the
/// map's rating prompt timing, and the voice prompts. Each test starts from Start or Open. The rate
/// test calls Reset and Register itself so that "rate" is saved before the menu loads.
/// </summary>
public class SettingsTests
{
	/// <summary>
	/// Holder for the animator whose "on" flag the option methods flip.
	/// </summary>
	static GameObject Options() => Make("Options", components: typeof(Animator));

	[Fact]
	public void Menu_settings_flip_icon_volume_and_saved_value()
	{
		Menu menu = Start();
		Music music = Find<Music>();
		menu.SoundOff();
		// Each SoundOff flips the icon, click volume and saved "sV" between off (0) and on (1).
		Assert.Equal(("menuIcon1", 0f, 0f), (Icon(menu.button[0]), menu.buttonClick.volume, PlayerPrefs.GetFloat("sV", -1)));
		menu.SoundOff();
		Assert.Equal(("menuIcon0", 1f, 1f), (Icon(menu.button[0]), menu.buttonClick.volume, PlayerPrefs.GetFloat("sV", -1)));
		menu.MusicOff();
		// The music volume is checked only after a frame.
		Frame();
		Assert.Equal(("menuIcon3", 0f, 0f), (Icon(menu.button[1]), music.sourse.volume, PlayerPrefs.GetFloat("mV", -1)));
		menu.MusicOff();
		Frame();
		Assert.Equal(("menuIcon2", 1f, 1f), (Icon(menu.button[1]), music.sourse.volume, PlayerPrefs.GetFloat("mV", -1)));
		// Setting Music to 0 directly also mutes the music source after a frame.
		menu.Music = 0;
		Frame();
		Assert.Equal(0f, music.sourse.volume);

		GameObject options = Options();
		menu.OptionSound(options);
		Assert.True(options.GetComponent<Animator>().GetBool("on"));
		menu.OptionSound(options);
		Assert.False(options.GetComponent<Animator>().GetBool("on"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Links_open_the_menu_addresses_and_the_map_shows_the_language_panel(bool russian)
	{
		Menu menu = Start(russian);
		// Each link button is paired with the address it should open.
		foreach ((Action press, string url) in new (Action, string)[] { (menu.VK, menu.Vk), (menu.FB, menu.Fb), (menu.RateOn, menu.rateURL), (menu.MoreGame, menu.moreGame) })
		{
			press();
			Assert.Equal(url, LastURL);
		}
		menu.Play();
		Frame();
		GMenu game = Find<GMenu>();
		game.RateOn();
		Assert.Equal(menu.rateURL, LastURL);
		game.VkFb();
		// On the map, VkFb opens the link of the current language.
		Assert.Equal(russian ? menu.Vk : menu.Fb, LastURL);
		Assert.Equal((russian, !russian), (game.panel[0].activeSelf, game.panel[1].activeSelf));
	}

	[Fact]
	public void Rating_prompt_opens_once_after_20_s_on_the_map_and_Late_waits_300_s()
	{
		Menu menu = Start();
		menu.Play();
		Run(0.1f);
		MapControll map = Find<MapControll>();
		// The rating prompt panel.
		GameObject panel = map.obj[2];
		Run(19.5f, 0.1f);
		// Still shut at 19.5 s; open by 20 s.
		Assert.False(panel.activeSelf);
		Run(0.5f, 0.1f);
		Assert.True(panel.activeSelf);

		map.Late();
		Assert.False(panel.activeSelf);
		Run(299, 0.5f);
		Assert.False(panel.activeSelf);
		// Late hides the prompt; it stays shut through 299 s and is back within 1.5 s more.
		Run(1.5f, 0.5f);
		Assert.True(panel.activeSelf);

		map.RetoMap();
		Assert.False(panel.activeSelf);
		// RetoMap opens the rate link and saves "rate" = 1.
		Assert.Equal((menu.rateURL, 1), (LastURL, PlayerPrefs.GetInt("rate")));
		Find<GMenu>().Music = 0;
		Frame();
		Assert.Equal(0f, Find<Music>().sourse.volume);
	}

	[Fact]
	public void Rating_prompt_stays_shut_once_rated()
	{
		Reset();
		Register();
		// "rate" is saved before scene 0 loads, so the map reads it on its first start.
		PlayerPrefs.SetInt("rate", 1);
		Application.LoadLevel(0);
		Frame();
		Find<Menu>().Play();
		Run(30, 0.1f);
		Assert.False(Find<MapControll>().obj[2].activeSelf);
	}

	[Fact]
	public void In_level_menu_reads_the_saved_settings_and_runs_its_buttons()
	{
		Menu menu = Start();
		// Sound is turned off before Play, so the in-level menu must start from the saved "sV" =
		// 0.
		menu.SoundOff();
		menu.Play();
		Run(0.1f);
		GMenu game = Find<GMenu>();
		Assert.Equal((0f, "icon1", 0f, 0f), (game.Sound, Icon(game.MusicButton[0]), game.buttonClick.volume, game.ClipSource.volume));
		Assert.Equal((1f, "icon2"), (game.Music, Icon(game.MusicButton[1])));
		Assert.Equal((menu.Vk, menu.Fb, menu.rateURL), (game.Vk, game.Fb, game.rateURL));

		game.SoundOff();
		// The in-level SoundOff turns it back on and saves 1.
		Assert.Equal((1f, "icon0", 1f, 1f), (game.Sound, Icon(game.MusicButton[0]), game.GetComponent<AudioSource>().volume, PlayerPrefs.GetFloat("sV")));
		game.MusicOff();
		Assert.Equal((0f, "icon3", 0f, 0f), (game.Music, Icon(game.MusicButton[1]), Find<Music>().sourse.volume, PlayerPrefs.GetFloat("mV", -1)));
		game.Pause();
		Assert.True(game.pause && game.pausePanel.activeSelf && game.panel[0].activeSelf);
		game.PauseOff();
		Assert.False(game.pause || game.pausePanel.activeSelf || game.panel[0].activeSelf);
		game.SoundPlay(2);
		game.SoundPlayWinLose(3);
		// SoundPlay uses ClipSource and SoundPlayWinLose uses the menu's own source; [^1] is the
		// last clip played on each.
		Assert.Equal((game.Clip[2], game.Clip[3]), (game.ClipSource.played[^1], game.GetComponent<AudioSource>().played[^1]));
		GameObject options = Options();
		game.OptionGameOver(options);
		Assert.True(options.GetComponent<Animator>().GetBool("on"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Voice_prompts_play_in_turn_from_the_language_list(bool russian)
	{
		AudioSource source = null;
		Open(2, () => source = Voice(), russian);
		Ozvuchka voice = source.GetComponent<Ozvuchka>();
		AudioClip[] list = russian ? voice.clipRu : voice.clipEng;
		// Opening a level plays the first clip of the current language's list.
		Assert.Equal(new[] { list[0] }, source.played);
		// "rek", 0 after the start, is 1 once a level has opened.
		Assert.Equal(1, PlayerPrefs.GetInt("rek"));
		voice.PlaySound();
		// PlaySound plays the next clip in the list.
		Assert.Equal(list.Take(2), source.played);
		Find<GMenu>().SoundOff();
		Frame();
		Assert.Equal(0f, source.volume);
	}
}
