using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example as a user does, from the main menu of a newly started program, and gives back
/// what each run of lines printed.
/// </summary>
class Game
{
    readonly StringWriter output = new StringWriter();

    public Game()
    {
        // The statics that a new program starts with.
        Money.money = 1000;
        Money.reputation = 0;
        Inventory.inventoryArray = new int[] { 1, 2 };
        MainMenu.Name = string.Empty;
        PlayerStats.isInCombat = false;
        PlayerStats.directionFacing = null;
        Console.SetOut(output);
        Program.Start();
    }

    public string Play(params string[] lines)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string line in lines)
        {
            Program.Line(line);
        }
        return output.ToString().Substring(start);
    }

    public Vector3 Where(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag).transform.position;
    }

    // Walks to the tall grass and back and forth in it, a frame at a time, until the encounter's
    // camera shake starts; gives back what that printed.
    public string Walk()
    {
        for (int step = 0; step < 40; step++)
        {
            string printed = Play(Where("character").z > -3.5f ? "s" : "w");
            for (int frame = 0; frame < 75; frame++)
            {
                printed += Play("wait 0.02");
                if (printed.Contains("shake"))
                {
                    return printed;
                }
            }
        }
        throw new Exception("no encounter");
    }

    // Walks until a battle has started; gives back the wild monster's index.
    public int Encounter()
    {
        Walk();
        Play("wait 1.5");
        return PlayerStats.i;
    }

    // Runs from battles until one with that wild monster starts.
    public void EncounterWith(int monster)
    {
        while (Encounter() != monster)
        {
            Play("down", "down", "space", "wait 0.1");
        }
    }
}
