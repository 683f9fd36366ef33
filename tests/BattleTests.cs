using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void TallGrassStartsABattleAfterTheSongAndTheShake()
    {
        Game game = new Game();
        game.Play("click New Game", "wait 0.1");
        Transform cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
        float place = cam.position.x;
        string printed = game.Walk();
        Assert.Contains("audio: stop\naudio: play battlesong\n", printed);
        bool shook = false;
        while (!printed.Contains("You have enbtered Combat!"))
        {
            printed += game.Play("wait 0.02");
            shook |= cam.position.x != place;
        }
        Assert.True(shook);
        Assert.Equal(place, cam.position.x);
        // The step that met the monster ended on its tile.
        Assert.Equal((float)System.Math.Round(game.Where("character").z), game.Where("character").z, 3);
        PlayerStats stats = (PlayerStats)GameObject.FindGameObjectWithTag("character").GetComponent(typeof(PlayerStats));
        Assert.True(stats.CombatCamera.active);
        string screen = game.Play("look");
        Assert.Contains("box: 100/100 HP (width 408)\nbox: 100/100 EG (width 327)\nlabel: SQUIRTLE\nbox: 100/100 (width 408)\n", screen);
        Assert.Contains("label: " + stats.AllMonsters[PlayerStats.i].name + "\n", screen);
        Assert.Contains(PlayerStats.i == 0 ? "shown: bulba " : "shown: charm ", screen);
        Assert.DoesNotContain(PlayerStats.i == 0 ? "shown: charm " : "shown: bulba ", screen);
    }

    [Fact]
    public void TheMovesKeepTheirEnergyRulesAndAWinPays()
    {
        Game game = new Game();
        game.Play("click New Game", "wait 0.1");
        game.Encounter();
        // Attack 1: 10 energy, 15 to the wild monster, 15 back.
        string screen = game.Play("space", "right ctrl", "wait 16", "look");
        Assert.Contains("box: 85/100 HP (width 347)\nbox: 90/100 EG (width 294)\nlabel: SQUIRTLE\nbox: 85/100 (", screen);
        // Move 2: 15 energy back, no more than the maximum.
        screen = game.Play("space", "down", "right ctrl", "wait 16", "look");
        Assert.Contains("box: 70/100 HP (width 286)\nbox: 100/100 EG (width 327)\nlabel: SQUIRTLE\nbox: 85/100 (", screen);
        // Move 3: 40 energy, 40 to the wild monster.
        game.Play("space", "down", "down", "right ctrl", "wait 16");
        screen = game.Play("space", "down", "down", "right ctrl", "wait 16", "look");
        Assert.Contains("box: 40/100 HP (width 163)\nbox: 20/100 EG (width 65)\nlabel: SQUIRTLE\nbox: 5/100 (", screen);
        // With less than 40 energy, move 3 does nothing.
        screen = game.Play("space", "down", "down", "right ctrl", "wait 16", "look");
        Assert.Contains("box: 40/100 HP (width 163)\nbox: 20/100 EG (width 65)\nlabel: SQUIRTLE\nbox: 5/100 (", screen);
        // Attack 1 knocks the wild monster out: +50 reputation, +20 money and back to the map.
        screen = game.Play("up", "up", "right ctrl", "wait 13", "look");
        Assert.DoesNotContain("box:", screen);
        Assert.Contains("text: Money $1020\ntext: Reputation *50*\n", screen);
        Assert.False(PlayerStats.isInCombat);
    }

    [Fact]
    public void ALossCostsReputation()
    {
        Game game = new Game();
        game.Play("click New Game", "wait 0.1");
        game.Encounter();
        // Seven counterattacks of 15 take the 100 HP; attack 1 and move 2 leave the wild one 40.
        for (int turn = 0; turn < 3; turn++)
        {
            game.Play("space", "right ctrl", "wait 16", "space", "down", "right ctrl", "wait 16");
        }
        string screen = game.Play("space", "right ctrl", "wait 21", "look");
        Assert.DoesNotContain("box:", screen);
        Assert.Contains("text: Money $1000\ntext: Reputation *-50*\n", screen);
        Assert.False(PlayerStats.isInCombat);
    }

    [Fact]
    public void APotionHealsTwentyAgainstEitherMonsterAndIsUsedUp()
    {
        foreach (int monster in new[] { 0, 1 })
        {
            Game game = new Game();
            game.Play("click New Game", "wait 0.1");
            game.EncounterWith(monster);
            game.Play("space", "right ctrl", "wait 16");
            string screen = game.Play("down", "space", "look");
            Assert.Contains("shown: BagMenu ", screen);
            Assert.Contains("text: Potion[1] / Pokeball[2]\n", screen);
            // 85 + 20 is clamped to 100, then the wild monster strikes back for 15.
            screen = game.Play("p", "wait 16", "look");
            Assert.Contains("box: 85/100 HP", screen);
            Assert.Contains("text: Potion[0] / Pokeball[2]\n", screen);
            // None left: p heals nothing; the third slot closes the bag.
            screen = game.Play("down", "space", "p", "wait 16", "down", "down", "p", "look");
            Assert.Contains("box: 85/100 HP", screen);
            Assert.DoesNotContain("shown: BagMenu ", screen);
        }
    }

    [Fact]
    public void RunGoesBackToTheMap()
    {
        Game game = new Game();
        game.Play("click New Game", "wait 0.1");
        game.Encounter();
        string printed = game.Play("down", "down", "space", "wait 0.1", "look");
        Assert.Contains("audio: stop\naudio: play pallettown\n", printed);
        Assert.DoesNotContain("box:", printed);
        Assert.True(GameObject.FindGameObjectWithTag("MainCamera").active);
        // The shake's block on steps takes the first key; the next one walks.
        float z = game.Where("character").z;
        game.Play("w", "wait 1.5", "w", "wait 1.5");
        Assert.Equal(z + 1f, game.Where("character").z, 3);
    }

    [Fact]
    public void TheShopSellsWhatTheMoneyPaysFor()
    {
        Game game = new Game();
        string screen = game.Play("click New Game", "wait 0.1", "w", "wait 1", "w", "wait 1", "a", "wait 1.2", "look");
        Assert.Contains("shown: arrow1 ", screen);
        Assert.Contains("shown: MenuMart ", screen);
        // Option 1 sells a potion for 100 and opens the buy menu, where that press buys nothing.
        screen = game.Play("space", "wait 0.1", "look");
        Assert.Contains("shown: MenuMartBuy ", screen);
        Assert.Contains("text: Money $1100\ntext: Reputation *0*\ntext: Name:\ntext: Potion[0] / Pokeball[2]\n", screen);
        // Then a potion for 100 and a ball for 200.
        screen = game.Play("space", "down", "space", "wait 0.1", "look");
        Assert.Contains("text: Money $800\ntext: Reputation *0*\ntext: Name:\ntext: Potion[1] / Pokeball[3]\n", screen);
        // Three more balls and a potion leave 100, too little for a ball but enough for a potion.
        screen = game.Play("space", "space", "space", "up", "space", "down", "space", "up", "space", "wait 0.1", "look");
        Assert.Contains("text: Money $0\ntext: Reputation *0*\ntext: Name:\ntext: Potion[3] / Pokeball[6]\n", screen);
        // Cancel goes back to the top menu, option 2 leaves and the player walks again.
        screen = game.Play("down", "down", "space", "wait 0.1", "look");
        Assert.DoesNotContain("shown: MenuMartBuy ", screen);
        Assert.Contains("shown: arrow1 ", screen);
        screen = game.Play("down", "space", "wait 0.1", "a", "wait 1", "look");
        Assert.DoesNotContain("shown: MenuMart", screen);
        Assert.Contains("shown: character (18, 0.2, 1)\n", screen);
    }
}
