/*
 * Turns a touched GUITexture into a button that shows Activar, hides Desactivar, and pauses,
 * resumes, or leaves for the "Mapa" scene.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiBoton : MonoBehaviour {
	
	
	public GameObject Activar;
	
	
	public GameObject Desactivar;

	public bool pausar;
	
	public bool exit;
	public GuiBoton ()
	{
		pausar = true;
	}


	public virtual void Update ()
	{
		if (Input.touchCount > 0){
		var i = 0;
		while (i < Input.touchCount) {
		var toque = Input.GetTouch(i);
		if (toque.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(toque.position)){
		// Time scale is restored before the scene load, so the next scene does not start frozen.
		if (exit){
		Time.timeScale = 1;
		Application.LoadLevel("Mapa");}
		Activar.SetActive(true);
		// A button with exit set never pauses.
		if (pausar && !exit)
			Time.timeScale = 0;
		if (!pausar)
			Time.timeScale = 1;
		Desactivar.SetActive(false);}
		++i;
		}}
	}

	public virtual void Main ()
	{
	}
}
