/*
 * Runs a shop menu that opens when the character enters this trigger facing east, setting the
 * shared combat flag meanwhile. count is the top-menu cursor (1 or 2, with 4 idle) and count2 the
 * buy-submenu cursor (1 to 3, with 5 idle). Each frame Update moves the cursors on arrow keys,
 * shows the matching arrow sprite by tag, and acts on space by changing the static item and money
 * counts read by Inventory and Money.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class MartPlayer : MonoBehaviour {
	
	/// <summary>
	/// Scratch reference reused for every tag lookup; it holds whichever object was found last.
	/// </summary>
	public GameObject gos;
	public GameObject gos2;
	public bool isInMenu;
	public bool isInMenu2;
	/// <summary>
	/// 4 lies outside the 1 to 2 range, so no top-menu entry or arrow is active until the trigger
	/// sets it to 1.
	/// </summary>
	public int count = 4;
	/// <summary>
	/// 5 lies outside the 1 to 3 range, leaving every submenu arrow and purchase idle.
	/// </summary>
	public int count2 = 5;
	
	public virtual void Start() {
		count = 4;
		count2 = 5;
		gos = GameObject.FindGameObjectWithTag("arrow1");
		gos.renderer.enabled = false;
		gos = GameObject.FindGameObjectWithTag("arrow2");
		gos.renderer.enabled = false;
	}
	
	public virtual void Update() {
		// Cursor steps are clamped to 1..2; from the idle value 4, down gives 5, which is clamped
		// to 2.
		if ((isInMenu && Input.GetKeyDown("up"))) {
			count--;
			if (count < 1) {
				count = 1;
			}
		}
		if ((isInMenu && Input.GetKeyDown("down"))) {
			count++;
			if (count > 2) {
				count = 2;
			}
		}
		if ((isInMenu2 && Input.GetKeyDown("up"))) {
			count2--;
			if (count2 < 1) {
				count2 = 1;
			}
			Debug.Log(count2);
		}
		if ((isInMenu2 && Input.GetKeyDown("down"))) {
			count2++;
			if (count2 > 3) {
				count2 = 3;
			}
			Debug.Log(count2);
		}
		// Option 1 removes one potion, if there is one, adds 100 money, then opens the buy submenu
		// at its first entry. Setting count to 4 keeps the top menu from reacting while the submenu
		// is open, and the submenu waits for the next press.
		if (count == 1) {
			gos = GameObject.FindGameObjectWithTag("arrow1");
			gos.renderer.enabled = true;
			if (Input.GetKeyDown("space")) {
				if (Inventory.inventoryArray[0] > 0) {
					Inventory.inventoryArray[0] = (Inventory.inventoryArray[0] - 1);
					Money.money += 100;
				}
				gos = GameObject.FindGameObjectWithTag("MenuMartBuy");
				gos.renderer.enabled = true;
				count = 4;
				isInMenu = false;
				gos = GameObject.FindGameObjectWithTag("MartPokeball");
				gos.renderer.enabled = true;
				gos = GameObject.FindGameObjectWithTag("MartPotion");
				gos.renderer.enabled = true;
				gos = GameObject.FindGameObjectWithTag("MartCancel");
				gos.renderer.enabled = true;
				count2 = 1;
				isInMenu2 = true;
				return;
			}
		}
		else {
			gos = GameObject.FindGameObjectWithTag("arrow1");
			gos.renderer.enabled = false;
		}
		// Option 2 closes the shop by hiding the menu sprites and clearing the combat flag; its
		// arrow is hidden on the next frame by the else branch, since count is then 4.
		if (count == 2) {
			gos = GameObject.FindGameObjectWithTag("arrow2");
			gos.renderer.enabled = true;
			if (Input.GetKeyDown("space")) {
				gos = GameObject.FindGameObjectWithTag("MenuMart");
				gos.renderer.enabled = false;
				gos = GameObject.FindGameObjectWithTag("MenuMart2");
				gos.renderer.enabled = false;
				gos = GameObject.FindGameObjectWithTag("MenuMart3");
				gos.renderer.enabled = false;
				gos = GameObject.FindGameObjectWithTag("MenuMartBuy");
				gos.renderer.enabled = false;
				count = 4;
				isInMenu = false;
				PlayerStats.isInCombat = false;
			}
		}
		else {
			gos = GameObject.FindGameObjectWithTag("arrow2");
			gos.renderer.enabled = false;
		}
		if (count2 == 1) {
			gos = GameObject.FindGameObjectWithTag("arrow3");
			gos.renderer.enabled = true;
			gos = GameObject.FindGameObjectWithTag("arrow4");
			gos.renderer.enabled = false;
			gos = GameObject.FindGameObjectWithTag("arrow5");
			gos.renderer.enabled = false;
			// A potion costs 100 and is bought only with at least 100 on hand, so money stays
			// non-negative here.
			if ((Input.GetKeyDown("space") && Money.money >= 100)) {
				Inventory.inventoryArray[0] = (Inventory.inventoryArray[0] + 1);
				Money.money -= 100;
			}
		}
		if (count2 == 2) {
			gos = GameObject.FindGameObjectWithTag("arrow4");
			gos.renderer.enabled = true;
			gos = GameObject.FindGameObjectWithTag("arrow3");
			gos.renderer.enabled = false;
			gos = GameObject.FindGameObjectWithTag("arrow5");
			gos.renderer.enabled = false;
			// A pokeball costs 200, under the same rule.
			if ((Input.GetKeyDown("space") && Money.money >= 200)) {
				Inventory.inventoryArray[1] = (Inventory.inventoryArray[1] + 1);
				Money.money -= 200;
			}
		}
		if (count2 == 3) {
			gos = GameObject.FindGameObjectWithTag("arrow5");
			gos.renderer.enabled = true;
			gos = GameObject.FindGameObjectWithTag("arrow3");
			gos.renderer.enabled = false;
			gos = GameObject.FindGameObjectWithTag("arrow4");
			gos.renderer.enabled = false;
			// Cancel returns to top-menu option 1; the option-1 block already ran earlier this
			// frame, so this space press cannot also trigger it.
			if (Input.GetKeyDown("space")) {
				isInMenu2 = false;
				isInMenu = true;
				count = 1;
				count2 = 5;
				gos = GameObject.FindGameObjectWithTag("arrow5");
				gos.renderer.enabled = false;
				gos = GameObject.FindGameObjectWithTag("arrow3");
				gos.renderer.enabled = false;
				gos = GameObject.FindGameObjectWithTag("arrow4");
				gos.renderer.enabled = false;
				gos = GameObject.FindGameObjectWithTag("MenuMartBuy");
				gos.renderer.enabled = false;
				gos = GameObject.FindGameObjectWithTag("MartPokeball");
				gos.renderer.enabled = false;
				gos = GameObject.FindGameObjectWithTag("MartPotion");
				gos.renderer.enabled = false;
				gos = GameObject.FindGameObjectWithTag("MartCancel");
				gos.renderer.enabled = false;
			}
		}
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider col) {
		// isInMenu is set at once, but count becomes 1 and the menu sprites appear only after the
		// one-second wait.
		if (((col.gameObject.tag == "character") && (PlayerStats.directionFacing == "east"))) {
			Debug.Log("Mart Player");
			isInMenu = true;
			PlayerStats.isInCombat = true;
			yield return new WaitForSeconds(1);
			gos = GameObject.FindGameObjectWithTag("MenuMart");
			gos.renderer.enabled = true;
			gos = GameObject.FindGameObjectWithTag("MenuMart2");
			gos.renderer.enabled = true;
			gos = GameObject.FindGameObjectWithTag("MenuMart3");
			gos.renderer.enabled = true;
			count = 1;
		}
	}
	
	public virtual void Main() {
	}
}
