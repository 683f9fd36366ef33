/*
 * Holds static potion and pokeball counts, starting at 1 and 2, and writes them into a GUI text
 * every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Inventory : MonoBehaviour {
	
	public GameObject inventoryText;
	[NonSerialized]
	public static int[] inventoryArray = (new int[] {1, 2});
	
	public virtual void Update() {
		this.inventoryText.guiText.text = "Potion[" + inventoryArray[0] + "]\nPokeball[" + inventoryArray[1] + "]";
	}
	
	public virtual void Main() {
	}
}
