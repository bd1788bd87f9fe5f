/*
 * Checks the level scene that Program.Build(1) makes by running fixed 0.02 s frames and counting
 * objects by name prefix. The tests cover enemy spawn gaps, power-up timing, kinds and positions,
 * the UFO button's cooldown, and the ally's walk, attack and exit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void SpawnerCopiesItsEnemyAfterEachWaitAndWaitsLessInLaterBands()
    {
        Program.Build(1);
        // Gaps measures whole frames, so each bound gets 0.05 s of slack either way.
        Assert.All(Gaps("Enemigo", 60), gap => Assert.InRange(gap, 3f - 0.05f, 5f + 0.05f));
        Assert.Equal(Find("Spawner").transform.position, Find("Enemigo(Clone)").transform.position);
        // After 60 + 845 = 905 seconds in all, the gaps are expected to shrink to between 0.5 and
        // 2.5 s.
        Wait(845);
        Assert.All(Gaps("Enemigo", 30), gap => Assert.InRange(gap, 0.5f - 0.05f, 2.5f + 0.05f));
    }

    [Fact]
    public void PowerUpsComeEvery5To9SecondsWithMetraFromLevel4AndCanonFromLevel6()
    {
        Program.Build(1);
        // An inactive spawner's behaviours get no frames, so no enemies appear.
        Find("Spawner").SetActive(false);
        Estado.level = 3;
        Wait(300);
        Assert.Equal((0, 0), (Count("PowerUpMetra"), Count("PowerUpCañon")));
        Estado.level = 4;
        Wait(600);
        Assert.Equal(0, Count("PowerUpCañon"));
        Assert.NotEqual(0, Count("PowerUpMetra"));
        Estado.level = 6;
        Assert.All(Gaps("PowerUp", 600), gap => Assert.InRange(gap, 5f - 0.05f, 9f + 0.05f));
        Assert.NotEqual(0, Count("PowerUpCañon"));
        // Each power-up's x plus 20 must be a whole number from 0 to 49, so they appear at whole x
        // from -20 to 29.
        Assert.All(Engine.objects.Where(o => o.name.StartsWith("PowerUp")),
            o => Assert.Contains(o.transform.position.x + 20f, Enumerable.Range(0, 50).Select(x => (float)x)));
    }

    [Fact]
    public void UFOButtonSummonsTheAllyThenStaysDarkFor100Seconds()
    {
        Program.Build(1);
        var button = Find("UFOButton");
        Engine.Click(button);
        Assert.Equal(Find("UFOSpawn").transform.position, Find("UFO(Clone)").transform.position);
        Engine.Frame(Step);
        Engine.Click(button);
        Assert.Equal(1, Count("UFO(Clone)"));
        Assert.Equal(new Color(0.15f, 0.15f, 0.15f, 1f), button.GetComponent<SpriteRenderer>().color);
        Wait(99);
        Assert.False(button.GetComponent<CircleCollider2D>().enabled);
        Wait(1.1f);
        Assert.Equal(new Color(1f, 1f, 1f, 1f), button.GetComponent<SpriteRenderer>().color);
        // By now the first ally has left; the last test sees it go after about 7 s. A count of one
        // therefore means the re-enabled button summoned a new one.
        Engine.Click(button);
        Assert.Equal(1, Count("UFO(Clone)"));
    }

    [Fact]
    public void UFOAllyWalksToItsPostHurtsEveryEnemyItsRayMeetsAndLeavesAfter7Seconds()
    {
        Program.Build(1);
        // Six seconds outlasts the spawner's longest 5 s wait, so at least one enemy exists.
        Wait(6);
        Find("Spawner").SetActive(false);
        var enemies = GameObject.FindGameObjectsWithTag("EnemigoIniciado");
        Assert.NotEmpty(enemies);
        Engine.Click(Find("UFOButton"));
        var ufo = Find("UFO(Clone)");
        Engine.Frame(Step);
        Assert.Equal(enemies.Length, GameObject.FindGameObjectsWithTag("EnemigoIniciado").Length);
        Wait(3);
        Assert.InRange(ufo.transform.position.x, 3f, 3.1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("EnemigoIniciado"));
        // Each destroyed enemy leaves two blood copies, and the prefix "Blood" matches both prefab
        // names.
        Assert.Equal(2 * enemies.Length, Count("Blood"));
        Wait(3.9f);
        Assert.InRange(ufo.transform.position.x, 3f, 3.1f);
        // 3 + 3.9 + 0.2 s after the first frame puts the exit just past 7 s.
        Wait(0.2f);
        Assert.DoesNotContain(ufo, Engine.objects);
    }
}
