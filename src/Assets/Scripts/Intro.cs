/*
 * Waits five seconds after the scene starts, then loads the scene named "Menu".
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Intro : MonoBehaviour {
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel("Menu");
	}

	public virtual void Main ()
	{
	}
}
