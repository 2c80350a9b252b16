/*
 * Touch-driven GUITexture button for the next level, going back to the menu, or retrying with
 * lives and continues stored in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour {
	
	
	public bool Retry;
	
	public bool Exit;
	
	public bool Next;

	
	int numero;
	
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Only dims the Retry button when no lives or continues are left; its touch handling below
		// still runs.
		if (PlayerPrefs.GetInt("Continues") <= 0 && PlayerPrefs.GetInt("Vidas") <= 0 && Retry){
		var color = GetComponent<GUITexture>().color;
		color.a = 0.1f;
		GetComponent<GUITexture>().color = color;}
		if (Input.touchCount > 0){
		var i = 0;
		while (i < Input.touchCount) {
		var toque = Input.GetTouch(i);
		if (toque.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(toque.position)){
		if (Next){
		numero = Application.loadedLevel + 1;
		print(numero);
		// Loads by name and not by index: when the loaded index is 2, the scene named "3" is
		// requested.
		Application.LoadLevel(numero + "");}
		if (Exit){
		print("tocado salida");
		Application.LoadLevel("Menu");}
		if (Retry){
		// When lives are gone, one continue is spent to refill 3 lives before the reload. For
		// example, 2 continues becomes 1.
		if (PlayerPrefs.GetInt("Vidas") <= 0 && PlayerPrefs.GetInt("Continues") > 0){
		numero = PlayerPrefs.GetInt("Continues");
		--numero;
		PlayerPrefs.SetInt("Continues", numero);
		PlayerPrefs.SetInt("Vidas", 3);
		Application.LoadLevel(Application.loadedLevel);}
		if (PlayerPrefs.GetInt("Vidas") >= 1)
			Application.LoadLevel(Application.loadedLevel);}}
		++i;
		}}
	}

	public virtual void Main ()
	{
	}
}
