// Plays the Unity engine's part for the scripts in src/: builds the menu scene (level 0) and the
// level scene (level 1) with the fields an editor would set, then reads "click NAME" and
// "wait SECONDS" lines, runs them (a click and one frame; frames of 0.02 s), and prints the
// active objects after each. Saves go to the current folder. Prefabs and art are blank objects.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Build and Wait are public so that the tests build the same scenes and run the same frames as
/// Main.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame moves game time by 0.02 s, so one second is 50 frames.
    /// </summary>
    public const float Step = 0.02f;
    /// <summary>
    /// The ally's ray mask is 1 &lt;&lt; 8 = 256, so Raycast reports only objects on this layer.
    /// </summary>
    const int EnemyLayer = 8;

    public static void Main()
    {
        Build(0);
        // The first frame runs Start on every menu behaviour before the first printout.
        Engine.Frame(Step);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits at the first space only, so the name after "click" may itself contain spaces.
            string[] words = line.Trim().Split(' ', 2);
            // The name search also finds inactive objects, and Engine.Click then ignores a target
            // that is inactive or has no enabled collider. A line naming no object goes straight
            // to the printout.
            if (words[0] == "click" && Engine.objects.FirstOrDefault(o => o.name == words[1]) is GameObject target)
            {
                Engine.Click(target);
                // A clicked script that called Application.LoadLevel leaves the index here;
                // Build's Clear resets it, so each request builds one scene.
                if (Engine.levelToLoad is int level)
                {
                    // The new scene is built before the frame, so its behaviours get Start in that
                    // same frame.
                    Build(level);
                }
                Engine.Frame(Step);
            }
            else if (words[0] == "wait")
            {
                Wait(float.Parse(words[1]));
            }
            Print();
        }
    }

    /// <summary>Runs frames of Step for that many seconds.</summary>
    public static void Wait(float seconds)
    {
        // The frame count is seconds / 0.02 rounded, so "wait 1" runs 50 frames.
        for (int i = 0; i < Math.Round(seconds / Step); i++)
        {
            Engine.Frame(Step);
        }
    }

    /// <summary>Builds the scene of the level, each with its own EstadoJuego.</summary>
    public static void Build(int level)
    {
        // Clear drops every object of the old scene, its EstadoJuego too, so state carries over
        // only through the save file.
        Engine.Clear();
        // Made first: the object is already in the scene, so AddComponent runs Awake at once. That
        // sets the static instance and reads the save before any later script's Awake.
        new GameObject("EstadoJuego").AddComponent<EstadoJuego>();
        if (level == 0)
        {
            BuildMenu();
        }
        else
        {
            BuildLevel();
        }
    }

    static void BuildMenu()
    {
        var coins = new GameObject("Coins");
        coins.AddComponent<TextMesh>();
        coins.AddComponent<CoinMainMenu>();
        var canvas = new GameObject("Canvas");
        var panel = new GameObject("UpgradePanel");
        // The panel starts inactive, so Close and the upgrade buttons are neither printed nor
        // clickable until Shop opens it.
        panel.SetActive(false);
        // Positions stay absolute; a parent only decides whether its child is active in the
        // hierarchy.
        var shop = Button<BoxCollider2D>("Shop", 0, 0, canvas).AddComponent<OpenShop>();
        (shop.canvas, shop.panelUpgrades) = (canvas, panel);
        Button<BoxCollider2D>("Studio", 0, -2, canvas).AddComponent<OpenURL>();
        var close = Button<BoxCollider2D>("Close", 0, -6, panel).AddComponent<CloseShop>();
        (close.canvas, close.panelUpgrades) = (canvas, panel);
        // Health gets six indicators and the other upgrades five, the caps the menu tests expect.
        var health = Button<BoxCollider2D>("UpgradeHealth", -6, 3, panel).AddComponent<UpgradeHealth>();
        (health.cost, health.mejorasBotones) = CostAndIndicators(health.gameObject, 6);
        var escopeta = Button<BoxCollider2D>("UpgradeEscopeta", 0, 3, panel).AddComponent<UpgradeEscopeta>();
        (escopeta.cost, escopeta.mejorasBotones) = CostAndIndicators(escopeta.gameObject, 5);
        var metra = Button<BoxCollider2D>("UpgradeMetra", 6, 3, panel).AddComponent<UpgradeMetra>();
        (metra.cost, metra.mejorasBotones) = CostAndIndicators(metra.gameObject, 5);
        var earth = Button<BoxCollider2D>("UpgradePowerEarth", -6, -1, panel).AddComponent<UpgradePowerEarth>();
        (earth.cost, earth.mejorasBotones) = CostAndIndicators(earth.gameObject, 5);
        var fire = Button<BoxCollider2D>("UpgradePowerFire", 0, -1, panel).AddComponent<UpgradePowerFire>();
        (fire.cost, fire.mejorasBotones) = CostAndIndicators(fire.gameObject, 5);
        var powerHealth = Button<BoxCollider2D>("UpgradePowerHealth", 6, -1, panel).AddComponent<UpgradePowerHealth>();
        (powerHealth.cost, powerHealth.mejorasBotones) = CostAndIndicators(powerHealth.gameObject, 5);
        // Play has no parent, so hiding the canvas never hides it.
        Button<BoxCollider2D>("Play", 0, 2, null).AddComponent<Temporal>().level = 1;
    }

    static void BuildLevel()
    {
        // Prefabs stay out of Engine.objects, so they get no frames and AddComponent skips Awake
        // on them; each Instantiate copy runs its own Awake.
        var enemy = Engine.Prefab("Enemigo");
        (enemy.tag, enemy.layer) = ("EnemigoIniciado", EnemyLayer);
        enemy.AddComponent<BoxCollider2D>();
        enemy.AddComponent<Enemigo>().health = 100;
        var spawner = Place(new GameObject("Spawner"), 8, 0).AddComponent<Spawner>();
        (spawner.enemigoPrefab, spawner.timeMinToSpawn, spawner.timeMaxToSpawn) = (enemy, 3f, 5f);
        var powerUps = Place(new GameObject("SpawnPowerUps"), -20, 6).AddComponent<SpawnPowerUps>();
        powerUps.powerUpHealthPrefab = Engine.Prefab("PowerUpHealth");
        powerUps.powerUpDaggerPrefab = Engine.Prefab("PowerUpDagger");
        powerUps.powerUpEarthPrefab = Engine.Prefab("PowerUpEarth");
        powerUps.powerUpEscopetaPrefab = Engine.Prefab("PowerUpEscopeta");
        powerUps.powerUpMetraPrefab = Engine.Prefab("PowerUpMetra");
        powerUps.powerUpCañonPrefab = Engine.Prefab("PowerUpCañon");
        powerUps.powerUpFirePrefab = Engine.Prefab("PowerUpFire");
        var ufo = Engine.Prefab("UFO");
        ufo.AddComponent<Rigidbody2D>();
        var ally = ufo.AddComponent<UFOIA>();
        (ally.walkSpeed, ally.rayoCirculo, ally.whatToHit) = (2f, ufo.transform, 1 << EnemyLayer);
        ally.blood = new[] { Engine.Prefab("Blood1"), Engine.Prefab("Blood2") };
        Place(new GameObject("UFOPosition"), 6, 0).tag = "UFOPosition";
        var button = Button<CircleCollider2D>("UFOButton", -6, -4, null).AddComponent<UFOButton>();
        (button.UFOPrefab, button.positionUFO) = (ufo, Place(new GameObject("UFOSpawn"), 0, 0));
        Button<BoxCollider2D>("Menu", 6, -4, null).AddComponent<Temporal2>().level = 0;
    }

    static GameObject Place(GameObject o, float x, float y)
    {
        o.transform.position = new Vector3(x, y);
        return o;
    }

    /// <summary>
    /// Engine.Click reaches only objects with an enabled collider, and the SpriteRenderer lets
    /// Print show the button as lit, dark or hidden.
    /// </summary>
    static GameObject Button<TCollider>(string name, float x, float y, GameObject parent) where TCollider : Collider2D, new()
    {
        var o = Place(new GameObject(name), x, y);
        o.transform.parent = parent?.transform;
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<TCollider>();
        return o;
    }

    /// <summary>The button's cost label and its hidden indicators, one a level.</summary>
    static (TextMesh, GameObject[]) CostAndIndicators(GameObject button, int levels)
    {
        // The label sits one unit below its button, under the button's name plus "Cost", which the
        // tests look up.
        var label = Place(new GameObject(button.name + "Cost"), button.transform.position.x, button.transform.position.y - 1);
        label.transform.parent = button.transform;
        var indicators = Enumerable.Range(1, levels).Select(i =>
        {
            // Indicator i is named after the button plus i and sits one unit above at x + i - 3;
            // for a button at x 0 with five levels, x runs from -2 to 2.
            var indicator = Place(new GameObject(button.name + i), button.transform.position.x + i - 3, button.transform.position.y + 1);
            indicator.transform.parent = button.transform;
            // The indicators start hidden, and as children of the button they also drop out
            // whenever the panel is inactive.
            indicator.SetActive(false);
            return indicator;
        }).ToArray();
        return (label.AddComponent<TextMesh>(), indicators);
    }

    static void Print()
    {
        // Only objects active in the hierarchy are printed, in creation order.
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var text = o.GetComponent<TextMesh>()?.text;
            var sprite = o.GetComponent<SpriteRenderer>();
            // Coordinates keep at most two decimals, so 2.5 prints as "2.5" and 3 as "3". A
            // disabled sprite prints as hidden, a red channel below 1, such as the cooldown's
            // 0.15, as dark, and anything else as lit.
            Console.WriteLine($"{o.name} ({o.transform.position.x:0.##}, {o.transform.position.y:0.##})"
                + (text == null ? "" : $" \"{text}\"")
                + (sprite == null ? "" : !sprite.enabled ? " hidden" : sprite.color.r < 1f ? " dark" : " lit"));
        }
        // A blank line separates one printout from the next.
        Console.WriteLine();
    }
}
