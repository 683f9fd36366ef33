/*
 * Starts a new game from the menu and checks the Main level through positions, sprite offsets and
 * the printed screen: the HUD labels, one-tile steps, the mart door and exit, the potion pickup
 * and the ball's push. Each test builds its own Game, which resets the starting statics first.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
    [Fact]
    public void NewGameLoadsMainWithTheHudLabels()
    {
        Game game = new Game();
        string screen = game.Play("type Ash", "click New Game", "wait 0.1", "look");
        Assert.Contains("level: Main\n", screen);
        Assert.Contains("text: Name:Ash\n", screen);
        Assert.Contains("text: Money $1000\n", screen);
        Assert.Contains("text: Reputation *0*\n", screen);
        Assert.Contains("text: Potion[1] / Pokeball[2]\n", screen);
    }

    [Fact]
    public void KeysWalkOneTileAndTheTreeBlocks()
    {
        Game game = new Game();
        game.Play("click New Game", "wait 0.1", "a", "wait 1");
        // Pressing a leaves x at 0, so that step is blocked.
        Assert.Equal(0f, game.Where("character").x, 3);
        game.Play("w", "wait 0.2");
        Material sprite = GameObject.FindGameObjectWithTag("character").renderer.material;
        // Read mid-step, so the next frame can be compared against it.
        float cell = sprite.mainTextureOffset.x;
        game.Play("wait 0.1");
        // Walking north plays the third row; the cells change as the step goes on.
        Assert.NotEqual(cell, sprite.mainTextureOffset.x);
        Assert.Equal(0.25f, sprite.mainTextureOffset.y, 3);
        game.Play("wait 1");
        Assert.Equal(1f, game.Where("character").z, 3);
        // Once the step ends, the sprite is back on its first cell.
        Assert.Equal(0f, sprite.mainTextureOffset.x);
        game.Play("s", "wait 1", "d", "wait 1");
        // South returns to the origin, then one tile east.
        Assert.Equal(new Vector3(1f, 0f, 0f).ToString(), game.Where("character").ToString());
    }

    [Fact]
    public void TheMartDoorLeadsInAndTheExitOut()
    {
        Game game = new Game();
        // The first w reaches z 1; the second walks into the door.
        game.Play("click New Game", "wait 0.1", "w", "wait 1", "w", "wait 1");
        // Teleported inside, raised by 0.2, and stepped on north.
        Assert.Equal("(20, 0.2, 1)", game.Where("character").ToString());
        game.Play("s", "wait 1", "s", "wait 1");
        // Out in front of the door, raised by 0.2, and the step is blocked.
        Assert.Equal("(0, 0.2, 1)", game.Where("character").ToString());
    }

    [Fact]
    public void ThePotionOnTheGroundIsPickedUp()
    {
        Game game = new Game();
        // Half a second into the eastward step the potion is already taken, raising potions from 1
        // to 2.
        string screen = game.Play("click New Game", "wait 0.1", "d", "wait 0.5", "look");
        Assert.Contains("label: You've picked up a potion\n", screen);
        Assert.Contains("text: Potion[2] / Pokeball[2]\n", screen);
        Assert.DoesNotContain("shown: potion", screen);
        game.Play("wait 1");
        // A second later the object itself is gone, so the tag finds nothing.
        Assert.Null(GameObject.FindGameObjectWithTag("potion"));
    }

    [Fact]
    public void TheBallIsPushedForwardAfterASecond()
    {
        Game game = new Game();
        game.Play("click New Game", "wait 0.9");
        // At 0.9 seconds the ball has not moved; by 1.2 it has gone forward in z while x stays at
        // -10.
        Assert.Equal(0f, game.Where("ball").z);
        game.Play("wait 0.3");
        Assert.True(game.Where("ball").z > 0f);
        Assert.Equal(-10f, game.Where("ball").x);
    }
}
