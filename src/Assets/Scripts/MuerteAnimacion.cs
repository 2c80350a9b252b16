/*
 * Plays a death sequence: the object is thrown up, then frozen in place while the cristalroto
 * object appears, then allowed to sink slowly before it is stopped. Start runs the timed phases.
 * Update flashes two textures from counter2 and grows the object for 1.5 s. After 2 s it also
 * keeps cristalroto at the position that Start recorded.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MuerteAnimacion : MonoBehaviour {
	
	public GameObject Sombra;
	
	public float y;
	
	public float tiempo;
	
	public float multiplicador;
	
	public GameObject cristalroto;
	
	public float posx;
	
	public float posy;
	
	public Texture Muerte1;
	
	public Texture Muerte2;
	
	public Texture normal;
	
	public float counter;
	
	/// <summary>
	/// Starts at 5 so the normal texture shows until Start sets it to 0 at the freeze.
	/// </summary>
	public float counter2;

	public MuerteAnimacion ()
	{
		counter2 = 5;
	}


	public virtual IEnumerator Start ()
	{
		if (PlayerPrefs.HasKey("Oscuridad"))
				Sombra.SetActive(true);
		counter2 = 5;
		// The integer overload gives a launch speed from 14 to 18.
		y = UnityEngine.Random.Range(14, 19);
		GetComponent<Rigidbody2D>().gravityScale = 2;
		var impulso = GetComponent<Rigidbody2D>().velocity;
		impulso.y = y;
		GetComponent<Rigidbody2D>().velocity = impulso;
		yield return new WaitForSeconds(1.5f);
		// Recorded at 1.5 s, before the counter > 2 branch in Update begins to use these values.
		posx = cristalroto.GetComponent<Transform>().position.x;
		posy = cristalroto.GetComponent<Transform>().position.y;
		var frenado = GetComponent<Rigidbody2D>().velocity;
		frenado.y = 0;
		GetComponent<Rigidbody2D>().velocity = frenado;
		GetComponent<Rigidbody2D>().gravityScale = 0;
		counter2 = 0;
		cristalroto.SetActive(true);
		yield return new WaitForSeconds(tiempo);
		// After tiempo seconds, a light gravity lets the object sink for 3 s, and then it is
		// stopped again.
		GetComponent<Rigidbody2D>().gravityScale = 0.4f;
		yield return new WaitForSeconds(3);
		var final = GetComponent<Rigidbody2D>().velocity;
		final.y = 0;
		GetComponent<Rigidbody2D>().velocity = final;
		GetComponent<Rigidbody2D>().gravityScale = 0;
	}

	public virtual void Update ()
	{
		var posicion = GetComponent<Transform>().position;
		posicion.z = -1;
		GetComponent<Transform>().position = posicion;
		counter += Time.deltaTime;
		counter2 += Time.deltaTime;
		if (counter2 > 5)
			GetComponent<Renderer>().material.mainTexture = normal;
		// Cycles Muerte1 for 0.5 s and Muerte2 for 0.5 s, then restarts.
		if (counter2 < 0.5f)
			GetComponent<Renderer>().material.mainTexture = Muerte1;
		if (counter2 > 0.5f && counter2 < 1)
			GetComponent<Renderer>().material.mainTexture = Muerte2;
		if (counter2 > 1 && counter2 < 2)
			counter2 = 0;
		if (counter < 1.5f){
		var rotacion = GetComponent<Transform>().rotation;
		// Adds to the raw z component of the rotation quaternion, and not to an angle in degrees.
		rotacion.z += multiplicador;
		GetComponent<Transform>().rotation = rotacion;
		var escalaX = GetComponent<Transform>().localScale;
		escalaX.x += multiplicador;
		GetComponent<Transform>().localScale = escalaX;
		var escalaY = GetComponent<Transform>().localScale;
		escalaY.y += multiplicador;
		GetComponent<Transform>().localScale = escalaY;}
		if (counter > 2){
		var posicionX = cristalroto.GetComponent<Transform>().position;
		posicionX.x = posx;
		cristalroto.GetComponent<Transform>().position = posicionX;
		var posicionY = cristalroto.GetComponent<Transform>().position;
		posicionY.y = posy;
		cristalroto.GetComponent<Transform>().position = posicionY;}
	}

	public virtual void Main ()
	{
	}
}
