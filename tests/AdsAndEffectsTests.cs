using System.IO;

public class AdsAndEffectsTests
{
	/// <summary>
	/// A UI element at the origin, with no parent: a RectTransform and an Image first, then the
	/// given scripts.
	/// </summary>
	static GameObject Ui(string name, params Type[] scripts) => Make(name, 0, 0, null, true, new[] { typeof(RectTransform), typeof(Image) }.Concat(scripts).ToArray());

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Panels_take_the_texts_and_sprites_of_the_system_language(bool russian)
	{
		dynamic end = null, pause = null;
		Open(2, () =>
		{
			dynamic Panel(Type type)
			{
				dynamic panel = Ui(type.Name, type).GetComponent<MonoBehaviour>();
				(panel.image, panel.sprite) = (new[] { Ui("A").GetComponent<Image>(), Ui("B").GetComponent<Image>() }, Sprites(type.Name, 4));
				panel.Text = new[] { Ui("T", typeof(Text)).GetComponent<Text>(), Ui("T", typeof(Text)).GetComponent<Text>() };
				return panel;
			}
			(end, pause) = (Panel(typeof(endPanel)), Panel(typeof(pauseControll)));
			Ui("Flag", typeof(uiImage)).GetComponent<uiImage>().sprite = Sprites("flag", 2);
		}, russian);
		// Russian uses sprite 0 and English sprite 1, and each panel's second image is two sprites
		// further on, so an English run expects endPanel1 and endPanel3.
		int lang = russian ? 0 : 1;
		Assert.Equal(russian ? "ИГРА ОКОНЧЕНА" : "GAME OVER", end.Text[0].text);
		Assert.Equal(russian ? "ПАУЗА" : "PAUSED", pause.Text[0].text);
		Assert.Equal(new[] { "endPanel" + lang, "endPanel" + (lang + 2), "pauseControll" + lang, "pauseControll" + (lang + 2), "flag" + lang },
			new Image[] { end.image[0], end.image[1], pause.image[0], pause.image[1], Find<uiImage>().GetComponent<Image>() }.Select(i => i.sprite.name));
		endPanel old = end;
		// After Replay and one frame, scene 2 has been loaded again, so the endPanel found is a
		// new one.
		old.Replay();
		Frame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(old, Find<endPanel>());
	}

	[Fact]
	public void Ads_show_and_remove_themselves()
	{
		Start().Play();
		Run(0.1f);
		GMenu game = Find<GMenu>();
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (float sound in new[] { 1f, 0f })
		{
			game.Sound = sound;
			game.ReklamaReward();
			Run(0.1f);
			// Whatever the sound setting, the reward leaves Sound as it was, leaves no rewarded ad
			// available and removes its own object.
			Assert.Equal((sound, false), (game.Sound, Heyzap.HZIncentivizedAd.IsAvailable()));
			Assert.Null(Find<GBNHZshowReward>());
		}
		game.ReklamaShow();
		game.showPref = Prefab("Cross", typeof(GBNcrossProm));
		// Once showPref is swapped for a cross-promotion prefab, the second show prints the
		// crosspromo tag and then "cross". The interstitial object is still there after 0.4 s, and
		// both are gone by 0.6 s.
		game.ReklamaShow();
		Run(0.4f);
		Assert.NotNull(Find<LANRIDORShow>());
		Run(0.2f);
		Assert.True(Find<LANRIDORShow>() == null && Find<GBNcrossProm>() == null);
		Assert.Equal(new[] { "interstitial shown, tag default", "interstitial shown, tag crosspromo", "cross" }, output.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
	}

	/// <summary>Where an alpha that fell from 1 turns at its lowest point, and turns again at 1.</summary>
	static void Pulses(float[] a)
	{
		// low is where the smallest of the first 14 samples lies, and top is the largest of the
		// next 14 from there. The alpha must reach 0.01 or less and then rise, then reach 0.99 or
		// more and then fall.
		int low = Array.IndexOf(a, a.Take(14).Min());
		int top = Array.IndexOf(a, a.Skip(low).Take(14).Max(), low);
		Assert.True(a[low] <= 0.01f && a[low + 1] > a[low] && a[top] >= 0.99f && a[top + 1] < a[top]);
	}

	[Fact]
	public void Animations_and_effect_sounds_run_on_their_timers()
	{
		(Reklama banner, ColorA sprite, ColorA ui, Rotate rotor, Scale pulse, Strelka arrow, FireSound fires, Shop shop) = (null, null, null, null, null, null, null, null);
		Open(2, () =>
		{
			banner = Ui("Banner", typeof(Reklama)).GetComponent<Reklama>();
			(banner.sprite, banner.min, banner.max) = (Sprites("ad", 10), 9, 10);
			sprite = Make("Glow", components: new[] { typeof(SpriteRenderer), typeof(ColorA) }).GetComponent<ColorA>();
			(sprite.speed, sprite.thisGameObject) = (51, true);
			ui = Ui("UiGlow", typeof(ColorA)).GetComponent<ColorA>();
			(ui.speed, ui.UI, ui.obj) = (51, true, ui.gameObject);
			rotor = Make("Rotor", components: typeof(Rotate)).GetComponent<Rotate>();
			(rotor.speed, rotor.time) = (90, 1);
			pulse = Make("Pulse", components: typeof(Scale)).GetComponent<Scale>();
			(pulse.ScaleValue, pulse.time) = (0.2f, 1);
			arrow = Make("Arrow", components: typeof(Strelka)).GetComponent<Strelka>();
			(arrow.xx, arrow.speed, arrow.time) = (2, 4, 1);
			fires = Make("Fires", components: typeof(FireSound)).GetComponent<FireSound>();
			fires.effect = Enumerable.Range(0, 3).Select(i => Make("Fire" + i, 0, 0, null, false, typeof(AudioSource), typeof(fir))).ToArray();
			shop = Make("Shop", components: typeof(Shop)).GetComponent<Shop>();
			shop.panel = Make("Goods");
		});
		GameObject[] effect = fires.effect;
		// Random.Range(9, 10) can only give 9, so the banner starts on ad9.
		Assert.Equal(("ad9", true), (banner.GetComponent<Image>().sprite.name, effect[0].activeSelf));
		(float z, float scale) = (rotor.transform.rotation.eulerAngles.z, pulse.transform.localScale.x);
		var alpha = Enumerable.Range(0, 30).Select(_ =>
		{
			Frame();
			return (sprite.GetComponent<SpriteRenderer>().color.a, ui.GetComponent<Image>().color.a);
		}).ToList();
		Pulses(alpha.Select(p => p.Item1).ToArray());
		Pulses(alpha.Select(p => p.Item2).ToArray());
		// The 30 frames of 1/60 s are half a second of game time.
		Assert.True(rotor.transform.rotation.eulerAngles.z > z + 40 && pulse.transform.localScale.x < scale - 0.08f);
		z = rotor.transform.rotation.eulerAngles.z;
		Assert.Equal(2f, arrow.transform.localPosition.x);

		// A second later the rotation has turned back, the arrow is back at 0, and the fire sound
		// has passed from the first effect to the second. It then passes to the third, and finally
		// that effect and its parent switch off.
		Run(1);
		Assert.True(rotor.transform.rotation.eulerAngles.z < z - 10);
		Assert.Equal((0f, false, true), (arrow.transform.localPosition.x, effect[0].activeSelf, effect[1].activeSelf));
		Run(0.5f);
		Assert.Equal((false, true), (effect[1].activeSelf, effect[2].activeSelf));
		Run(1);
		Assert.False(effect[2].activeSelf || fires.gameObject.activeSelf);
		Run(2);
		Assert.Equal("ad0", banner.GetComponent<Image>().sprite.name);

		pulse.enabled = false;
		pulse.enabled = true;
		// Disabling and then enabling Scale puts the scale straight back to 1.
		Assert.Equal(1f, pulse.transform.localScale.x);
		Run(1.5f);
		Assert.InRange(pulse.transform.localScale.x, 0.85f, 0.95f);

		GMenu game = Find<GMenu>();
		game.SoundOff();
		fires.gameObject.SetActive(true);
		// With sound off, the fire effects that are switched on again get volume 0. A second
		// SoundOff brings effect 0 back to 1 within a frame, while effect 2 stays at 0.
		Assert.Equal((true, 0f, 0f), (effect[0].activeSelf, effect[0].GetComponent<AudioSource>().volume, effect[2].GetComponent<AudioSource>().volume));
		game.SoundOff();
		Frame();
		Assert.Equal((1f, 0f), (effect[0].GetComponent<AudioSource>().volume, effect[2].GetComponent<AudioSource>().volume));

		shop.UpOn();
		Run(1);
		shop.UpOff();
		shop.DownOn();
		Run(0.5f);
		// Rising for a second and then falling for half a second leaves the panel near y = -2.5.
		Assert.InRange(shop.panel.transform.position.y, -2.6f, -2.4f);
	}
}
