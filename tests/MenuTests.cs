/// <summary>
/// Checks the start menu in both languages: default icons, the social button that matches the
/// culture, the reset ad counter, the links handed to the persistent music object, and that Play
/// and the in-level GoToMenu move between scenes 0 and 1 while that music object survives. The
/// second test calls the menu's reward ad and expects it to leave no ad or reward object behind.
/// </summary>
public class MenuTests
{
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Start_shows_the_menu_and_Play_opens_the_map(bool russian)
	{
		Menu menu = Start(russian);
		// Sound and music start on, shown by icons 0 and 2.
		Assert.Equal(("menuIcon0", "menuIcon2"), (Icon(menu.button[0]), Icon(menu.button[1])));
		Assert.Equal((russian, !russian), (menu.VkFb[0].activeSelf, menu.VkFb[1].activeSelf));
		Assert.Equal(0, PlayerPrefs.GetInt("rek", -1));
		Music music = Find<Music>();
		Assert.Equal((menu.Vk, menu.Fb, menu.rateURL), (music.VK, music.FB, music.RateUs));
		// The null-conditional allows the first played entry to be null, in which case its name
		// compares as null.
		Assert.Equal("music0", music.sourse.played[0]?.name);

		menu.Play();
		Frame();
		// Play also saves both volumes as 1.
		Assert.Equal((1, 1f, 1f), (Application.loadedLevel, PlayerPrefs.GetFloat("sV"), PlayerPrefs.GetFloat("mV")));
		// The same music object survives the scene load.
		Assert.Same(music, Find<Music>());

		Find<GMenu>().GoToMenu();
		Run(0.1f);
		Assert.Equal(0, Application.loadedLevel);
		music.gameObject.SetActive(false);
		// Find skips inactive objects, so the hidden music object is no longer found.
		Assert.Null(Find<Music>());
	}

	[Fact]
	public void The_menu_reward_ad_shows_and_removes_itself()
	{
		Start().ReklamaReward();
		Frame();
		Assert.False(Heyzap.HZIncentivizedAd.IsAvailable());
		Assert.Null(Find<GBNHZshowReward>());
	}
}
