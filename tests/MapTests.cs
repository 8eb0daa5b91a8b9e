using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class MapTests
{
    [Fact]
    public void Map_marks_and_opens_the_saved_house_and_a_press_loads_an_unlocked_level()
    {
        Menu menu = Start();
        Engine.Scene(3, "level2", () => Scenes.InLevelMenu());
        PlayerPrefs.SetInt("stage", 2);
        menu.Play();
        Engine.Run(0.1f);
        MapControll map = Find<MapControll>();
        Assert.Equal(new[] { false, false, true, false, false, false }, map.hous.Select(h => h.GetComponent<Scale>().enabled));
        Assert.Equal(map.hous[2].transform.position, map.effect.transform.position);
        Assert.Equal(("open", 1), (map.hous[2].GetComponent<SpriteRenderer>().sprite.name, PlayerPrefs.GetInt("open2")));
        Assert.NotNull(Find<fire>());
        Engine.Run(2);
        Assert.Null(Find<fire>());

        Click(1, 0);
        Engine.Run(1);
        Assert.Equal(1, Application.loadedLevel);
        Click(-3, 0);
        Engine.Run(0.4f);
        Assert.Equal(1, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(3, Application.loadedLevel);

        Find<GMenu>().GoToMap();
        Engine.Run(2 / 60f);
        map = Find<MapControll>();
        Assert.Equal("open", map.hous[2].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(Find<fire>());
        Assert.NotNull(Find<GBNHZshowReward>());
        Find<GMenu>().Replay();
        Engine.Run(2 / 60f);
        Assert.Null(Find<GBNHZshowReward>());

        Find<GMenu>().SoundOff();
        Engine.Press(-3, 0);
        Engine.Frame();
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
            if (chosen)
            {
                PlayerPrefs.SetInt("d1", 2);
                PlayerPrefs.SetInt("d2", 1);
                PlayerPrefs.SetInt("d3", 2);
            }
            end = Scenes.Make("End", components: typeof(lvl5end)).GetComponent<lvl5end>();
            end.decor = Enumerable.Range(0, 3).Select(i => Scenes.Make("decor" + i, components: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>()).ToArray();
            (end.dec1, end.dec2, end.dec3) = (Scenes.Sprites("a", 3), Scenes.Sprites("b", 3), Scenes.Sprites("c", 3));
        });
        Assert.Equal(chosen ? new[] { "a2", "b1", "c2" } : new[] { "a0", "b0", "c0" }, end.decor.Select(d => d.sprite.name));
    }
}
