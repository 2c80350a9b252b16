/*
 * Picks a day or night texture from the device clock and scrolls the material's texture offset
 * along x (or y when xx is false) at X units per second, with an optional delayed speed change.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ScrollUV : MonoBehaviour {
	public bool Fondo = true;
	public bool especial;
	public float tiempo;
	public Texture noche;
	public Texture dia;
	public int hora;
	public float X = -0.2f;
	public float nuevoX = -0.2f;
	public bool xx = true;
	public float counter = 0.0f;
	public float offsetX = 0.0f;

	public IEnumerator Start()
	{
		hora = DateTime.Now.Hour;

		// Night means before 9:00 or from 21:00 on; with Fondo set this both picks the texture and
		// freezes scrolling at night in Update.
		if(Fondo)
		if(hora < 9 || hora > 20 )
		GetComponent<Renderer>().material.mainTexture = noche;
		else
		GetComponent<Renderer>().material.mainTexture = dia;

		if(especial)
		{
			yield return new WaitForSeconds(tiempo);
			X = nuevoX;
		}
	}

	public void Update () {

		if(Fondo)
			if(hora < 9 || hora > 20 )
			{}
			else
			{
				counter += Time.deltaTime;
				// The offset is rebuilt from total elapsed time, so a new X jumps it: after 10 s
				// at -0.2 it is -2, and at -0.5 it becomes -5.
				offsetX = counter * X;
			}
		else
		{
			counter += Time.deltaTime;
			offsetX = counter * X;
		}
		if(xx)
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetX , 0 );
		else
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2( 0 , offsetX);
	}
}
