/*
 * On start, sets its local position to the planet's local position minus its own, then destroys
 * itself after 3 s.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Point : MonoBehaviour {
	
	public GameObject planet;

	void Start () {
		transform.localPosition = planet.transform.localPosition - transform.localPosition;
		StartCoroutine(Des());
	}
	
	void Update () {
	}
	IEnumerator Des(){
		yield return new WaitForSeconds(3);
		Destroy(this.gameObject);
	}
}
