/*
 * Checks the game's saving and loading against a live database by seeding or reading game_table
 * directly, then driving the game through its menu and keys. Each test first clears the table, so
 * rows from earlier tests never reach its assertions. The test's own queries open and close a
 * connection per statement, and the number of server connections is compared before and after the
 * game plays.
 */
using System;
using MySql.Data.MySqlClient;
using Xunit;

// Against the MariaDB that db/start runs.
public class DatabaseTests
{
    /// <summary>
    /// Opens a fresh connection for each statement and returns the first column of the first row,
    /// so the result matters only for counts and is ignored for deletes and inserts.
    /// </summary>
    static object Sql(string sql, params object[] values)
    {
        using (MySqlConnection connection = new MySqlConnection(Levels.ConnectionString()))
        {
            connection.Open();
            MySqlCommand command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Values bind by position: the first becomes ?p0 and the second ?p1, matching the
                // placeholders written in sql.
                command.Parameters.AddWithValue("?p" + i, values[i]);
            }
            return command.ExecuteScalar();
        }
    }

    // The server's connections for the game's user; one that the game closes goes back to the pool
    // and is used again.
    static long Connections()
    {
        return (long)Sql("select count(*) from information_schema.processlist where user = substring_index(current_user(), '@', 1)");
    }

    [Fact]
    public void LoadGameReadsTheLastRow()
    {
        Sql("delete from game_table");
        string screen = new Game().Play("type Ash", "click Load Game", "wait 0.1", "look");
        Assert.Contains("level: Main\n", screen);
        // With the table empty, the screen shows the starting statics that Game sets: $1000,
        // reputation 0, one potion and two balls.
        Assert.Contains("text: Money $1000\ntext: Reputation *0*\ntext: Name:Ash\ntext: Potion[1] / Pokeball[2]\n", screen);
        // Columns go Name, Reputation, Potions, Money, Pokeballs, then x, y and z at zero, so
        // Misty has reputation 150, 5 potions, $2500 and 7 balls.
        string insert = "insert into game_table values (?p0, ?p1, ?p2, ?p3, ?p4, 0, 0, 0)";
        Sql(insert, "Brock", 10, 3, 500, 4);
        Sql(insert, "Misty", 150, 5, 2500, 7);
        long connections = Connections();
        screen = new Game().Play("click Load Game", "wait 0.1", "look");
        // Equal counts show that loading left no extra connection open.
        Assert.Equal(connections, Connections());
        Assert.Contains("text: Money $2500\ntext: Reputation *150*\ntext: Name:Misty\ntext: Potion[5] / Pokeball[7]\n", screen);
    }

    [Fact]
    public void EachSaveKeyAddsARow()
    {
        Sql("delete from game_table");
        long connections = Connections();
        // Brock steps one tile north, then presses u twice, and each press must add its own row.
        new Game().Play("type Brock", "click New Game", "wait 0.1", "w", "wait 1", "u", "wait 0.1", "u");
        Assert.Equal(connections, Connections());
        using (MySqlConnection connection = new MySqlConnection(Levels.ConnectionString()))
        {
            connection.Open();
            MySqlDataReader rows = new MySqlCommand("select * from game_table", connection).ExecuteReader();
            for (int row = 0; row < 2; row++)
            {
                Assert.True(rows.Read());
                // Both rows hold the starting values, with z at 1 from the northward step.
                Assert.Equal("Brock 0 1 1000 2 0 0 1", string.Join(" ", rows["Name"], rows["Reputation"], rows["Potions"], rows["Money"], rows["Pokeballs"], rows["x"], rows["y"], rows["z"]));
            }
            Assert.False(rows.Read());
        }
    }

    [Fact]
    public void LoadGameWithNoServerPrintsTheErrorAndStays()
    {
        string setting = Environment.GetEnvironmentVariable("POKEMON_DB");
        // Nothing listens on port 1, so opening the connection fails.
        Environment.SetEnvironmentVariable("POKEMON_DB", "Server=localhost;Port=1;Database=pokemon;UserID=pokemon;Password=pokemon;");
        try
        {
            string screen = new Game().Play("click Load Game", "wait 0.1", "look");
            Assert.Contains("exception in MainMenu.OnGUI: MySqlException: Unable to connect", screen);
            Assert.Contains("level: MainMenu\n", screen);
        }
        finally
        {
            // Restored even when an assertion fails, so later tests reach the real server; a null
            // setting removes the variable.
            Environment.SetEnvironmentVariable("POKEMON_DB", setting);
        }
    }
}
