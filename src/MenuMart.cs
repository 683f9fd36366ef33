/*
 * Hides this object's renderer on start until other code enables it.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuMart : MonoBehaviour {
	public virtual void Start() {
		this.gameObject.renderer.enabled = false;
	}
	
	public virtual void Update() {
	}
	
	public virtual void Main() {
	}
}
