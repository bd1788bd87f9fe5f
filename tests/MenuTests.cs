/*
 * Checks the menu scene that Program.Build(0) makes: the coin label, the shop panel, the studio
 * link, each upgrade button's buying rules, saving across level loads, and the save format. Each
 * test reads and sets the live EstadoJuego through Estado, and each one saves to a fresh folder of
 * its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void CoinCounterShowsThePointsEveryFrame()
    {
        Program.Build(0);
        Estado.points = 120;
        // The label is refreshed in a frame, not at the moment the points change.
        Engine.Frame(Step);
        Assert.Equal("120", Find("Coins").GetComponent<TextMesh>().text);
        Estado.points = 80;
        Engine.Frame(Step);
        Assert.Equal("80", Find("Coins").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void ShopOpensTheUpgradePanelAndCloses()
    {
        Program.Build(0);
        Engine.Click(Find("Shop"));
        // An inactive canvas takes its children with it, while the opened panel makes
        // UpgradeHealth active.
        Assert.False(Find("Canvas").activeSelf);
        Assert.True(Find("UpgradeHealth").activeInHierarchy);
        Engine.Click(Find("Close"));
        Assert.True(Find("Shop").activeInHierarchy);
        Assert.False(Find("UpgradePanel").activeSelf);
    }

    [Fact]
    public void StudioLinkOpensTheStudioPage()
    {
        Program.Build(0);
        // Application.OpenURL writes "Opening " and the address to the console, so the output is
        // captured. Restoring it in finally keeps a failed click from leaving the console
        // redirected for later tests.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Engine.Click(Find("Studio"));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("https://www.facebook.com/examplestudio/", output.ToString());
    }

    [Theory]
    [InlineData("UpgradeHealth", "upgradeHealth", "cost", "health", 50, 400, 6)]
    [InlineData("UpgradeEscopeta", "upgradePowerEscopeta", "costEscopeta", "valueEscopeta", 1, 500, 5)]
    [InlineData("UpgradeMetra", "upgradePowerMetra", "costMetra", "valueMetra", 3, 1000, 5)]
    [InlineData("UpgradePowerEarth", "upgradePowerEarth", "costEarth", "duration", 3, 500, 5)]
    [InlineData("UpgradePowerFire", "upgradePowerFire", "costFire", "valueFire", 2, 600, 5)]
    [InlineData("UpgradePowerHealth", "upgradePowerHealth", "costHealth", "value", 10, 500, 5)]
    public void UpgradeButtonBuysWithEnoughPointsUpToItsCap(string button, string upgrade, string cost, string stat, int gain, int step, int cap)
    {
        // Reads an EstadoJuego field by name, so each data row can name its upgrade count, cost
        // and stat as strings.
        int Get(string field) => (int)typeof(EstadoJuego).GetField(field).GetValue(Estado);
        Program.Build(0);
        Engine.Click(Find("Shop"));
        // No frame has run since Build, so this one runs Start on every script, including those of
        // the now-active panel.
        Engine.Frame(Step);

        // One point short of the price: nothing may change.
        Estado.points = step - 1;
        Engine.Click(Find(button));
        Assert.Equal((step - 1, 0, step, 0), (Estado.points, Get(stat), Get(cost), Get(upgrade)));

        // Worked for UpgradeHealth: 500 points buy at 400, leaving 100. Health becomes 50, the
        // cost doubles to 800 and the count reaches one, with indicator 1 shown and the label
        // reading 800.
        Estado.points = step + 100;
        Engine.Click(Find(button));
        Engine.Frame(Step);
        Assert.Equal((100, gain, 2 * step, 1), (Estado.points, Get(stat), Get(cost), Get(upgrade)));
        Assert.True(Find(button + "1").activeInHierarchy);
        Assert.False(Find(button + "2").activeSelf);
        Assert.Equal((2 * step).ToString(), Find(button + "Cost").GetComponent<TextMesh>().text);
        Assert.Contains("points=100", File.ReadAllLines(Path.Combine(Application.persistentDataPath, "estadojuego.txt")));

        // With the count one below the cap, the next buy, at the doubled price, reaches the cap;
        // for UpgradeMetra the points drop from 100000 to 98000.
        typeof(EstadoJuego).GetField(upgrade).SetValue(Estado, cap - 1);
        Estado.points = 100000;
        Engine.Click(Find(button));
        Engine.Frame(Step);
        // A click at the cap must take no points.
        Engine.Click(Find(button));
        Assert.Equal((100000 - 2 * step, cap), (Estado.points, Get(upgrade)));
        Assert.True(Find(button + cap).activeSelf);
        Assert.Equal("Full", Find(button + "Cost").GetComponent<TextMesh>().text);
        Assert.False(Find(button).GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void TemporalSavesBeforeItsLevelLoadsAndTemporal2DoesNot()
    {
        Program.Build(0);
        Estado.points = 70;
        // Play saves before asking for level 1, so the new scene's EstadoJuego reads 70.
        Engine.Click(Find("Play"));
        Assert.Equal(1, Engine.levelToLoad);
        Program.Build(1);
        Assert.Equal(70, Estado.points);
        Estado.points = 90;
        // Menu asks for level 0 without saving, so the 90 is lost and the rebuilt menu reads 70
        // again.
        Engine.Click(Find("Menu"));
        Assert.Equal(0, Engine.levelToLoad);
        Program.Build(0);
        Assert.Equal(70, Estado.points);
    }

    [Fact]
    public void GameStateBeginsFromTheDefaultsThenReadsBackEveryFieldSaved()
    {
        Program.Build(0);
        Assert.Equal((0, 0, 400, 500, 1000, 500, 600, 500),
            (Estado.points, Estado.upgradeHealth, Estado.cost, Estado.costEscopeta, Estado.costMetra, Estado.costEarth, Estado.costFire, Estado.costHealth));
        // Uses the same flags as Guardar: the 20 public instance fields, leaving out the static
        // estadojuego.
        var fields = typeof(EstadoJuego).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        for (int i = 0; i < fields.Length; i++)
        {
            // The distinct values 1 to 20 show that each field was written and read back into the
            // right field.
            fields[i].SetValue(Estado, i + 1);
        }
        Estado.Guardar();
        Program.Build(0);
        Assert.Equal(Enumerable.Range(1, 20), fields.Select(field => (int)field.GetValue(Estado)));
    }
}
