/// <summary>
/// Drives scene 6, a seven-stage procedure in which each tool works only in its own stage. Scalpel
/// and hand finish on a timer after being dropped on their target. The needle, dropper and bandage
/// fill while rubbed over their target. The catheter and mask advance as soon as they are placed.
/// Place and Rub are the shared pointer patterns. The last test reopens levels 1, 3, 4 and 5 to
/// check that their end methods keep a higher saved stage and skip the voice when sound is off.
/// </summary>
public class Level5Tests
{
	/// <summary>
	/// Array order is stage order: Tools[i] is the tool for stage i.
	/// </summary>
	static readonly Type[] Tools = { typeof(lvl3Scalpel), typeof(lvl3hand), typeof(lvl3igla), typeof(lvl3katetor), typeof(lvl3maska), typeof(lvl3pincet), typeof(lvl3bint) };
	internal static AudioSource voice;
	/// <summary>
	/// Shared face renderer, given to both the needle and the catheter so the tests can see the
	/// face sprite change.
	/// </summary>
	static SpriteRenderer face;

	/// <summary>
	/// Target of stage i, e.g. stage 3 → (0, 2).
	/// </summary>
	static Vector3 Target(int stage) => new Vector3(2 * stage - 6, 2, 0);

	static GameObject[] Hidden(string name, int count) => Enumerable.Range(0, count).Select(i => Make(name + i, active: false)).ToArray();

	/// <summary>Level 5: seven tools in stage order, each with its target ("enemy" for igla and bint).</summary>
	internal static lvl3Controll Level5()
	{
		lvl3Controll level = null;
		Open(6, () =>
		{
			level = Make("Level", components: typeof(lvl3Controll)).GetComponent<lvl3Controll>();
			(level.panelObj, level.strelka, level.trenCursor, level.obj) =
				(Enumerable.Range(0, 7).Select(i => Button("ToolButton" + i)).ToArray(), Hidden("Arrow", 8), Hidden("Hint", 7), Hidden("After", 6));
			face = Make("Face", components: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
			level.instrument = Tools.Select((type, i) =>
			{
				// Stages 2 and 6 use "enemy" targets, all others "home".
				Body("Target" + i, i == 2 || i == 6 ? "enemy" : "home", Target(i).x, Target(i).y);
				// Tools start hidden at (-1, -13), like the level 3 tools.
				GameObject tool = Make(type.Name, -1, -13, null, false, typeof(SpriteRenderer), typeof(CircleCollider2D), type);
				dynamic d = tool.GetComponent<MonoBehaviour>();
				if (i == 0) (d.anim, d.obj) = (Make("Cut", active: false, components: typeof(Animator)).GetComponent<Animator>(), Make("Stitch", active: false));
				if (i == 1) d.obj = Hidden("Hand", 2);
				if (i >= 2) d.effect = Prefab("Sparkle", typeof(fire));
				if (i == 2 || i >= 5) d.slider = Make("Slider" + i, active: false, components: typeof(Slider)).GetComponent<Slider>();
				// The needle gets a skin renderer with four sprites, the face plus the sprite to
				// put on it, and one mask object.
				if (i == 2) (d.obj, d.sprite, d.harya, d.spriteHara, d.maska) = (Make("Skin", components: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>(), Sprites("skin", 4), face, new Sprite(), new[] { Make("Mask") });
				if (i == 3) (d.obj, d.harya, d.sprite) = (Make("Drip", active: false), face, new Sprite());
				if (i == 6) d.obj = Hidden("Bandage", 3);
				return tool;
			}).ToArray();
			voice = Voice();
		});
		return level;
	}

	/// <summary>
	/// Selects the stage's tool, holds it over the target for two frames, then releases.
	/// </summary>
	static void Place(lvl3Controll level, int stage)
	{
		level.Instrument(stage);
		Move(Target(stage).x, Target(stage).y);
		Run(2 / 60f);
		Release();
		Frame();
	}

	/// <summary>Rubs the tool to and fro over a point, 0.5 a frame, for this many seconds.</summary>
	static void Rub(Vector3 at, float seconds)
	{
		// Runs seconds × 60 frames, e.g. 1 s → 60, alternating x by ±0.25 so the pointer moves 0.5
		// each frame.
		for (int f = 0; f < seconds * 60; f++)
		{
			Move(at.x + (f % 2 == 0 ? 0.25f : -0.25f), at.y);
			Frame();
		}
	}

	[Fact]
	public void Level_5_runs_the_procedure_tool_by_tool_to_the_end()
	{
		lvl3Controll level = Level5();
		foreach (int stage in new[] { 0, 1 })
		{
			Place(level, stage);
			// The dropped tool stays visible exactly at its target.
			Assert.Equal((true, Target(stage)), (level.instrument[stage].activeSelf, level.instrument[stage].transform.position));
			// After 3 s the timed stage has advanced and its tool is hidden.
			Run(3);
			Assert.Equal((stage + 1, false), (level.stage, level.instrument[stage].activeSelf));
		}
		Assert.True(level.instrument[0].GetComponent<lvl3Scalpel>().obj.activeSelf && level.instrument[1].GetComponent<lvl3hand>().obj[1].activeSelf);

		lvl3igla igla = level.instrument[2].GetComponent<lvl3igla>();
		level.Instrument(2);
		Rub(Target(2), 1);
		// After 1 s of rubbing, the stage is still 2 and the skin already shows sprite 1.
		Assert.Equal((2, igla.sprite[1]), (level.stage, igla.obj.sprite));
		Rub(Target(2), 1.5f);
		// After 2.5 s in all, stage 3 is reached, the face takes spriteHara and the mask hides.
		Assert.Equal((3, igla.spriteHara, false), (level.stage, face.sprite, igla.maska[0].activeSelf));

		foreach (int stage in new[] { 3, 4 })
		{
			Place(level, stage);
			Assert.Equal((stage + 1, true), (level.stage, level.instrument[stage].activeSelf));
		}
		// The catheter settles one unit below its target; the mask sits exactly on its own.
		Assert.Equal(Target(3) - new Vector3(0, 1, 0), level.instrument[3].transform.position);
		Assert.Equal(Target(4), level.instrument[4].transform.position);

		level.Instrument(5);
		Rub(Target(5), 2.5f);
		Assert.Equal(6, level.stage);
		level.Instrument(6);
		Rub(Target(6), 2.5f);
		// After all stages, After0, After4 and After5 are expected visible and the rest hidden.
		Assert.Equal(new[] { true, false, false, false, true, true }, level.obj.Select(o => o.activeSelf));

		level.End();
		// The return is expected only after 5.6 s.
		Run(5.6f);
		Assert.Equal((1, 5), (Application.loadedLevel, PlayerPrefs.GetInt("stage")));
	}

	[Fact]
	public void Level_5_takes_only_the_stage_tool_and_fills_only_while_rubbing_its_target()
	{
		lvl3Controll level = Level5();
		level.Instrument(1);
		// Selecting stage 1's tool during stage 0 is ignored.
		Assert.False(level.instrument[1].activeSelf);
		Place(level, 0);
		Run(3);
		Place(level, 1);
		Run(3);

		level.Instrument(2);
		Slider slider = level.instrument[2].GetComponent<lvl3igla>().slider;
		Move(Target(2).x, Target(2).y);
		Run(1);
		// Holding still over the target for 1 s adds nothing to the slider.
		Assert.Equal(0f, slider.value);
		Move(0, -4);
		Run(0.1f);
		// Any filling from the move itself is captured here, so the rub below shows that rubbing
		// off target adds nothing.
		float away = slider.value;
		Rub(new Vector3(0, -4, 0), 1);
		Assert.Equal(away, slider.value);
		Release();
		Frame();
		// Releasing returns the tool, hidden, to y = -13.
		Assert.Equal((false, -13f), (level.instrument[2].activeSelf, level.instrument[2].transform.position.y));

		level.ToMenu();
		Frame();
		// ToMenu loads scene 0 and deletes "stage", so the default -1 comes back.
		Assert.Equal((0, -1), (Application.loadedLevel, PlayerPrefs.GetInt("stage", -1)));
	}

	[Fact]
	public void Level_ends_never_lower_the_stage_and_with_sound_off_leave_at_once()
	{
		// The voice is read through a Func because each builder reassigns its static field and the
		// value is needed only after that builder runs.
		var ends = new (Func<Action> open, Func<AudioSource> voice)[]
		{
			(() => Level1And2Tests.Level1().Final, () => Level1And2Tests.voice),
			(() => Level3And4Tests.Level3().End, () => Level3And4Tests.voice),
			(() => Level3And4Tests.Level4().End, () => Level3And4Tests.voice),
			(() => Level5().End, () => voice),
		};
		foreach (var (open, voiceOf) in ends)
		{
			Action end = open();
			// 5 is above anything these levels would save, e.g. level 1 would save 1.
			PlayerPrefs.SetInt("stage", 5);
			Find<GMenu>().SoundOff();
			end();
			Frame();
			// One frame after the end call, the map is loaded, "stage" is still 5, and only the
			// opening prompt has played.
			Assert.Equal((1, 5, 1), (Application.loadedLevel, PlayerPrefs.GetInt("stage"), voiceOf().played.Count));
		}
	}
}
