/*
 * Holds shared static money and reputation, money starting at 1000, and every frame writes them
 * and the player name into three GUI texts.
 */
using System;
using UnityEngine;

[Serializable]
public class Money : MonoBehaviour {
	
	[NonSerialized]
	public static int reputation;
	
	public GameObject moneyText;
	
	public GameObject repText;
	
	public GameObject nameText;
	[NonSerialized]
	public static int money = 1000;
	
	public virtual void Update() {
		this.moneyText.guiText.text = "Money $"+money;
		this.repText.guiText.text = "Reputation *"+reputation+"*";
		this.nameText.guiText.text = "Name:"+MainMenu.Name;
	}
	
	public virtual void Main() {
	}
}
