/*
 * Plays a fifteen-frame flipbook on this object's GUITexture from a coroutine started by Unity. It
 * either runs once and destroys the object, or cycles the frames for as long as Loop stays true.
 * Each frame waits tiempo seconds before its texture is set. With tiempo = 0.1, the one-shot run
 * sets the last frame and removes the object about 1.5 s after Start.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ExplosionGui : MonoBehaviour {
	
	
	/// <summary>
	/// Chosen once, when Start begins: false runs the one-shot branch, and true enters the
	/// repeating loop.
	/// </summary>
	public bool Loop;
	
	/// <summary>
	/// Seconds waited before every frame, including the first, so nothing changes for tiempo
	/// seconds after Start.
	/// </summary>
	public float tiempo;
	
	/// <summary>
	/// Frames are shown in the fixed order uno through quince, and each one is read when its turn
	/// comes.
	/// </summary>
	public Texture uno;
	
	public Texture dos;
	
	public Texture tres;
	
	public Texture cuatro;
	
	public Texture cinco;
	
	public Texture seis;
	
	public Texture siete;
	
	public Texture ocho;
	
	public Texture nueve;
	
	public Texture diez;
	
	public Texture once;
	
	public Texture doce;
	
	public Texture trece;
	
	public Texture catorce;
	
	public Texture quince;

	public virtual IEnumerator Start ()
	{
		if (!Loop){
		yield return new WaitForSeconds(tiempo);
		// In the one-shot run an unassigned frame destroys the object, so every frame after the
		// first missing one is never shown.
		if (uno != null) {
			GetComponent<GUITexture>().texture = uno;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (dos != null) {
			GetComponent<GUITexture>().texture = dos;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (tres != null) {
			GetComponent<GUITexture>().texture = tres;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (cuatro != null) {
			GetComponent<GUITexture>().texture = cuatro;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (cinco != null) {
			GetComponent<GUITexture>().texture = cinco;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (seis != null) {
			GetComponent<GUITexture>().texture = seis;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (siete != null) {
			GetComponent<GUITexture>().texture = siete;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (ocho != null) {
			GetComponent<GUITexture>().texture = ocho;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (nueve != null) {
			GetComponent<GUITexture>().texture = nueve;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (diez != null) {
			GetComponent<GUITexture>().texture = diez;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (once != null) {
			GetComponent<GUITexture>().texture = once;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (doce != null) {
			GetComponent<GUITexture>().texture = doce;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (trece != null) {
			GetComponent<GUITexture>().texture = trece;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (catorce != null) {
			GetComponent<GUITexture>().texture = catorce;
		}
		else  {
			Destroy(gameObject);
		}
		yield return new WaitForSeconds(tiempo);
		if (quince != null) {
			GetComponent<GUITexture>().texture = quince;
		}
		else  {
			Destroy(gameObject);
		}
		// Reached after quince is set, so the last frame is replaced by the removal in that same
		// step; the loop below is never reached while the object still exists.
		Destroy(gameObject);}
		// Repeats the same fifteen waits, but an unassigned frame is skipped, which leaves the
		// previous texture on screen for an extra tiempo.
		while (true) {
			yield return new WaitForSeconds(tiempo);
			if (uno != null) {
				GetComponent<GUITexture>().texture = uno;
			}
			yield return new WaitForSeconds(tiempo);
			if (dos != null) {
				GetComponent<GUITexture>().texture = dos;
			}
			yield return new WaitForSeconds(tiempo);
			if (tres != null) {
				GetComponent<GUITexture>().texture = tres;
			}
			yield return new WaitForSeconds(tiempo);
			if (cuatro != null) {
				GetComponent<GUITexture>().texture = cuatro;
			}
			yield return new WaitForSeconds(tiempo);
			if (cinco != null) {
				GetComponent<GUITexture>().texture = cinco;
			}
			yield return new WaitForSeconds(tiempo);
			if (seis != null) {
				GetComponent<GUITexture>().texture = seis;
			}
			yield return new WaitForSeconds(tiempo);
			if (siete != null) {
				GetComponent<GUITexture>().texture = siete;
			}
			yield return new WaitForSeconds(tiempo);
			if (ocho != null) {
				GetComponent<GUITexture>().texture = ocho;
			}
			yield return new WaitForSeconds(tiempo);
			if (nueve != null) {
				GetComponent<GUITexture>().texture = nueve;
			}
			yield return new WaitForSeconds(tiempo);
			if (diez != null) {
				GetComponent<GUITexture>().texture = diez;
			}
			yield return new WaitForSeconds(tiempo);
			if (once != null) {
				GetComponent<GUITexture>().texture = once;
			}
			yield return new WaitForSeconds(tiempo);
			if (doce != null) {
				GetComponent<GUITexture>().texture = doce;
			}
			yield return new WaitForSeconds(tiempo);
			if (trece != null) {
				GetComponent<GUITexture>().texture = trece;
			}
			yield return new WaitForSeconds(tiempo);
			if (catorce != null) {
				GetComponent<GUITexture>().texture = catorce;
			}
			yield return new WaitForSeconds(tiempo);
			if (quince != null) {
				GetComponent<GUITexture>().texture = quince;
			}
		 // Checked only after quince, so turning Loop off in the Inspector ends the cycle at the
		 // end of the current pass and leaves the object in place.
		 if (!Loop) { break; }}
	}

	public virtual void Main ()
	{
	}
}
