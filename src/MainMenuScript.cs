/*
 * Saves the current game state as a new MySQL row when U is pressed. It gathers the name,
 * reputation, money, item counts and position from other classes' static fields. Each save opens a
 * fresh connection, runs one insert and closes it.
 */
using MySql.Data.MySqlClient;
using System;
using MySql;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class MainMenuScript : MonoBehaviour {
	
	public string connectionString = "Server=localhost;Database=pokemon;UserID=Root;Password=<password>;Pooling=true;";
	public MySqlConnection connection;
	public MySqlCommand command;
	public MySqlDataReader dataReader;
	public UnityScript.Lang.Array namesList = new UnityScript.Lang.Array();
	public int count;
	public bool caninsert;
	public int insertedID;
	
	/// <summary>
	/// Values are bound to ?-prefixed parameters matched by name rather than joined into the SQL
	/// text, and every call adds a new row instead of updating an earlier one.
	/// </summary>
	public virtual void insertData(object Name, object Reputation, object Potions, object Money, object Pokeballs, object x, object y, object z) {
		connection = new MySqlConnection(connectionString);
		connection.Open();
		MySqlCommand sqlCommand = new MySqlCommand("insert into game_table(Name,Reputation,Potions,Money,Pokeballs,x,y,z) VALUES (?Name,?Reputation,?Potions,?Money,?Pokeballs,?x,?y,?z)", connection);
		sqlCommand.Parameters.AddWithValue("?Name", Name);
		sqlCommand.Parameters.AddWithValue("?Reputation", Reputation);
		sqlCommand.Parameters.AddWithValue("?Potions", Potions);
		sqlCommand.Parameters.AddWithValue("?Money", Money);
		sqlCommand.Parameters.AddWithValue("?Pokeballs", Pokeballs);
		sqlCommand.Parameters.AddWithValue("?x", x);
		sqlCommand.Parameters.AddWithValue("?y", y);
		sqlCommand.Parameters.AddWithValue("?z", z);
		sqlCommand.ExecuteNonQuery();
		connection.Close();
	}
	
	public virtual void Update() {
		// GetKeyDown is true only on the frame the key goes down, so holding U inserts a single
		// row.
		if (Input.GetKeyDown("u")) {
			Debug.Log("abc");
			this.insertData(MainMenu.Name, Money.reputation, Inventory.inventoryArray[0], Money.money, Inventory.inventoryArray[1], PlayerStats.x, PlayerStats.y, PlayerStats.z);
		}
	}
	
	public virtual void Main() {
	}
}
