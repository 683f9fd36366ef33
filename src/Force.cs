/*
 * Waits one second after starting, then pushes the rigidbody forward along its own local axis with
 * force 350.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Force : MonoBehaviour {
	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(1);
		this.rigidbody.AddRelativeForce((Vector3.forward * 350));
	}
	
	public virtual void Update() {
	}
	
	public virtual void Main() {
	}
}
