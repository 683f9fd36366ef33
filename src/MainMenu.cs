/*
 * Draws the title screen with a name field and two buttons. New Game loads the Main scene with the
 * current static values. Load Game first reads saved rows from MySQL into the static fields of
 * MainMenu, Money and Inventory, then loads Main.
 */
using MySql.Data.MySqlClient;
using System;
using MySql;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour {
	
	public GameObject gos;
	public string connectionString = "Server=localhost;Database=pokemon;UserID=Root;Password=<password>;Pooling=true;";
	[NonSerialized]
	public static string Name = string.Empty;
	public MySqlConnection connection;
	public MySqlCommand command;
	public MySqlDataReader dataReader;
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnGUI() {
		// TextField returns the edited string on each GUI pass, so assigning it back keeps the
		// typed name in the shared static.
		Name = GUI.TextField(new Rect((Screen.width / 2.3f), (Screen.height / 2.4f), 100, 50), Name);
		if (GUI.Button(new Rect((Screen.width / 2.7f), (Screen.height / 2.4f), 100, 50), "New Game")) {
			Application.LoadLevel("Main");
		}
		if (GUI.Button(new Rect((Screen.width / 1.8f), (Screen.height / 2.4f), 100, 50), "Load Game")) {
			connection = new MySqlConnection(connectionString);
			connection.Open();
			command = new MySqlCommand("select * from game_table", connection);
			dataReader = command.ExecuteReader();
			// Each row overwrites the same statics, so with several saved rows the last one read
			// wins, and with none the current values stay.
			while (dataReader.Read()) {
				Name = (string)this.dataReader["Name"];
				Money.reputation = Convert.ToInt32(this.dataReader["Reputation"]);
				Inventory.inventoryArray[0] = Convert.ToInt32(this.dataReader["Potions"]);
				Money.money = Convert.ToInt32(this.dataReader["Money"]);
				Inventory.inventoryArray[1] = Convert.ToInt32(this.dataReader["Pokeballs"]);
			}
			dataReader.Close();
			connection.Close();
			Application.LoadLevel("Main");
		}
	}
	
	public virtual void Main() {
	}
}
