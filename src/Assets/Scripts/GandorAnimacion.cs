/*
 * Animates a character that is thrown upward, lands on a floor height and slides toward a capped x
 * position. Start gives the upward launch, and after 1.5 s it resets counter2, which starts a
 * two-texture cycle in Update. Update handles the landing at posy, drifts the x position, grows
 * the scale for the first 1.5 s, and picks the texture from counter2.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class GandorAnimacion : MonoBehaviour {
	
	public GameObject Sombra;
	
	public float y;
	
	public float posy;
	
	public float tiempo;
	
	public float multiplicador;
	
	public int objetivo;
	
	public Texture Muerte1;
	
	public Texture Muerte2;
	
	public Texture normal;
	
	/// <summary>
	/// Time since the component began updating; it only controls the growth window.
	/// </summary>
	public float counter;
	
	/// <summary>
	/// Drives the texture cycle, and starts at 5 so that the normal texture shows until Start sets
	/// it to 0.
	/// </summary>
	public float counter2;
	
	float x;
	
	public GandorAnimacion ()
	{
		counter2 = 5;
	}


	public virtual IEnumerator Start ()
	{
		if (PlayerPrefs.HasKey("Oscuridad"))
				Sombra.SetActive(true);
		counter2 = 5;
		// Upward launch speed, applied with gravityScale 2 so the body arcs back down toward posy.
		y = 14.5f;
		GetComponent<Rigidbody2D>().gravityScale = 2;
		var impulso = GetComponent<Rigidbody2D>().velocity;
		impulso.y = y;
		GetComponent<Rigidbody2D>().velocity = impulso;
		yield return new WaitForSeconds(1.5f);
		counter2 = 0;
	}

	public virtual void Update ()
	{
		// Landing: the body is held just above posy, and its vertical speed and gravity are
		// cleared so it stays there.
		if (GetComponent<Transform>().position.y < posy){
		var posicion = GetComponent<Transform>().position;
		posicion.y = posy - 0.01f;
		transform.position = posicion;
		var velocidad = GetComponent<Rigidbody2D>().velocity;
		velocidad.y = 0;
		GetComponent<Rigidbody2D>().velocity = velocidad;
		GetComponent<Rigidbody2D>().gravityScale = 0;}
		objetivo = 6;
		// The x offset from 6 sets the drift speed. At x = 2 the offset is -4, so the body moves
		// right at 4 units per second and slows as it gets closer.
		x = transform.position.x - objetivo;
		var actual = GetComponent<Transform>().position;
		actual.z = -1;
		GetComponent<Transform>().position = actual;
		counter += Time.deltaTime;
		counter2 += Time.deltaTime;
		if (counter2 > 5)
			GetComponent<Renderer>().material.mainTexture = normal;
		// The later check wins where the ranges overlap: Muerte1 is shown below 0.8, Muerte2 from
		// 0.8 to 1.6, and between 1.6 and 2 the cycle starts again.
		if (counter2 < 1)
			GetComponent<Renderer>().material.mainTexture = Muerte1;
		if (counter2 > 0.8f && counter2 < 1.6f)
			GetComponent<Renderer>().material.mainTexture = Muerte2;
		if (counter2 > 1.6f && counter2 < 2)
			counter2 = 0;
		if (GetComponent<Transform>().position.x < 5.4f)
			transform.Translate(-x * Time.deltaTime, 0, 0);
		// The position is capped at 5.4, so the drift toward 6 stops there.
		if (GetComponent<Transform>().position.x >= 5.4f){
		var tope = GetComponent<Transform>().position;
		tope.x = 5.4f;
		GetComponent<Transform>().position = tope;}
		if (counter < 1.5f){
		var escalaA = GetComponent<Transform>().localScale;
		escalaA.x += multiplicador;
		GetComponent<Transform>().localScale = escalaA;
		var escalaB = GetComponent<Transform>().localScale;
		escalaB.y += multiplicador;
		GetComponent<Transform>().localScale = escalaB;}
		// Repeats the growth above, so the scale grows by twice multiplicador on each frame during
		// the first 1.5 s, and the total growth depends on the frame rate.
		if (counter < 1.5f){
		var escalaC = GetComponent<Transform>().localScale;
		escalaC.x += multiplicador;
		GetComponent<Transform>().localScale = escalaC;
		var escalaD = GetComponent<Transform>().localScale;
		escalaD.y += multiplicador;
		GetComponent<Transform>().localScale = escalaD;}
	}

	public virtual void Main ()
	{
	}
}
