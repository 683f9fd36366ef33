using System;
using UnityEngine;

/// <summary>
/// Builds the two levels as the editor's scenes hold them: the objects, their tags, their
/// components and the values set in the Inspector. One map tile is one unit.
/// </summary>
public static class Levels
{
    public static void Register()
    {
        Engine.levels["MainMenu"] = BuildMainMenu;
        Engine.levels["Main"] = BuildMain;
    }

    // The local database that db/pokemon.sql makes, unless POKEMON_DB names another.
    public static string ConnectionString()
    {
        return Environment.GetEnvironmentVariable("POKEMON_DB") ?? "Server=localhost;Database=pokemon;UserID=pokemon;Password=pokemon;Pooling=true;";
    }

    static void BuildMainMenu()
    {
        new GameObject("MainMenu").AddComponent<global::MainMenu>().connectionString = ConnectionString();
    }

    static void BuildMain()
    {
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0f, 10f, -5f);
        Camera cam = mainCamera.AddComponent<Camera>();
        GameObject combatCamera = new GameObject("Combat Camera");
        combatCamera.transform.position = new Vector3(50f, 10f, -5f);
        combatCamera.AddComponent<Camera>();
        AudioClip battlesong = new AudioClip { name = "battlesong" };
        AudioClip pallettown = new AudioClip { name = "pallettown" };

        GameObject character = Tile("character", new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0.5f, 0.5f), true);
        character.AddComponent<Rigidbody>();
        character.AddComponent<AudioSource>();
        PlayerStats stats = character.AddComponent<PlayerStats>();
        character.AddComponent<AnimateSprite>();
        stats.speed = 4f;
        stats.battlesong = battlesong;
        stats.pallettown = pallettown;
        stats.style = new GUIStyle();
        stats.MainCamera = mainCamera;
        stats.CombatCamera = combatCamera;
        stats.cam = cam;
        stats.AllMonsters = new Pokemon[] {
            Monster("BULBASAUR", global::Type.grass, 100f, 100f),
            Monster("CHARMANDER", global::Type.fire, 100f, 100f),
            Monster("SQUIRTLE", global::Type.water, 100f, 100f)
        };

        GameObject combat = new GameObject("Combat Menu");
        combat.AddComponent<AudioSource>();
        CombatMenu menu = combat.AddComponent<CombatMenu>();
        menu.MainCamera = mainCamera;
        menu.CombatCamera = combatCamera;
        menu.battlesong = battlesong;
        menu.pallettown = pallettown;
        new GameObject("Save").AddComponent<MainMenuScript>().connectionString = ConnectionString();

        GameObject hud = new GameObject("HUD");
        Money money = hud.AddComponent<Money>();
        money.moneyText = Text("Money Text");
        money.repText = Text("Reputation Text");
        money.nameText = Text("Name Text");
        hud.AddComponent<Inventory>().inventoryText = Text("Inventory Text");

        // The battle's sprites and menus, and the mart's panels, sit where only their cameras see
        // them; the wild sprites, the bag's text and the mart's arrows start hidden.
        foreach (string tag in new[] { "bulba", "bulba2", "charm", "charm2", "squirt", "Jet", "Hydro", "Shell",
            "cmbArrow1", "cmbArrow2", "cmbArrow3", "FightMenu", "ftArrow1", "ftArrow2", "ftArrow3", "atk1", "atk2", "atk3",
            "BagMenu", "bgArrow1", "bgArrow2", "bgArrow3", "arrow1", "arrow2", "arrow3", "arrow4", "arrow5" })
        {
            Sprite(tag, new Vector3(50f, 0f, 0f)).renderer.enabled = !(tag == "bulba" || tag == "charm" || tag.StartsWith("arrow"));
        }
        menu.invText = Sprite("invText", new Vector3(50f, 0f, 0f));
        menu.invText.renderer.enabled = false;
        menu.invText.AddComponent<GUIText>();
        foreach (string tag in new[] { "MenuMart", "MenuMart2", "MenuMart3", "MenuMartBuy", "MartPokeball", "MartPotion", "MartCancel" })
        {
            Sprite(tag, new Vector3(20f, 1f, 0f)).AddComponent<MenuMart>();
        }

        // The map: the start is at the origin, the ground under it, a tree to the west, the
        // potion to the east, the mart's door two tiles north and tall grass from three tiles south.
        Tile("grass", new Vector3(0f, -1f, 0f), new Vector3(41f, 1f, 41f), false);
        Tile("tallGrass", new Vector3(0f, -0.5f, -4f), new Vector3(3f, 0.5f, 3f), false);
        Tile("tree", new Vector3(-1f, 0f, 0f), new Vector3(1f, 2f, 1f), false);
        Tile("Mart", new Vector3(0f, 0f, 2f), new Vector3(1f, 2f, 1f), false);
        // Inside the mart: the exit south of where the door leads, the counter west of the tile
        // that the entry step ends on.
        Tile("MartExit", new Vector3(20f, 0f, -1f), new Vector3(1f, 2f, 1f), false);
        GameObject counter = Tile("Untagged", new Vector3(19f, 0f, 1f), new Vector3(1f, 2f, 1f), false);
        counter.collider.isTrigger = true;
        counter.AddComponent<MartPlayer>();
        GameObject inside = new GameObject("Mart Inside");
        GameObject outside = new GameObject("Mart Door Front");
        outside.transform.position = new Vector3(0f, 0f, 1f);
        inside.transform.position = new Vector3(20f, 0f, 0f);
        stats.teleportLoc = new GameObject[] { inside, outside };
        GameObject potion = Tile("potion", new Vector3(1f, 0f, 0f), new Vector3(1f, 1f, 1f), true);
        potion.collider.isTrigger = true;
        potion.AddComponent<pickupItem>();

        GameObject ball = Sprite("ball", new Vector3(-10f, 0f, 0f));
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Force>();
    }

    static Pokemon Monster(string name, global::Type type, float hp, float energy)
    {
        return new Pokemon { name = name, type = type, baseHp = hp, curHp = hp, baseEg = energy, curEg = energy };
    }

    static GameObject Sprite(string tag, Vector3 position)
    {
        GameObject sprite = new GameObject(tag);
        sprite.tag = tag;
        sprite.transform.position = position;
        sprite.AddComponent<Renderer>();
        return sprite;
    }

    static GameObject Tile(string tag, Vector3 position, Vector3 size, bool drawn)
    {
        GameObject tile = new GameObject(tag);
        tile.tag = tag;
        tile.transform.position = position;
        tile.AddComponent<Collider>().size = size;
        if (drawn)
        {
            tile.AddComponent<Renderer>();
        }
        return tile;
    }

    static GameObject Text(string name)
    {
        GameObject text = new GameObject(name);
        text.AddComponent<GUIText>();
        return text;
    }
}
