/*
 * Island selector that slides horizontally: Start places it at the page for the saved level, a
 * drag that began on its GUITexture moves it, and when no finger is down it glides toward the
 * nearest whole x. The static Activo flag gates dragging and clamping, and the static counter
 * gives a 0.7 second settle delay shared by all instances.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchDragIslas : MonoBehaviour {
	public float speed = 1;
	public float x;
	public float y;
	public Vector2 total;
	public float menor;
	public float mayor;
	public static float counter;
	public bool Mover;
	public float moveSpeed = 1;
	public int numero;
	public static bool Movimiento = false;
	public static bool Activo = true;

	public void Start () {
		// Eight levels per island: Nivel 9–16 gives x = -1, 17–24 gives -2, and so on up to 49–56
		// giving -6; any other level leaves the scene position.
		if(PlayerPrefs.GetInt("Nivel") > 8 && PlayerPrefs.GetInt("Nivel") < 17)
		{
			Vector3 posicion = transform.position;
			posicion.x = -1;
			transform.position = posicion;
		}
		if(PlayerPrefs.GetInt("Nivel") > 16 && PlayerPrefs.GetInt("Nivel") < 25)
		{
			Vector3 posicion = transform.position;
			posicion.x = -2;
			transform.position = posicion;
		}
		if(PlayerPrefs.GetInt("Nivel") > 24 && PlayerPrefs.GetInt("Nivel") < 33)
		{
			Vector3 posicion = transform.position;
			posicion.x = -3;
			transform.position = posicion;
		}
		if(PlayerPrefs.GetInt("Nivel") > 32 && PlayerPrefs.GetInt("Nivel") < 41)
		{
			Vector3 posicion = transform.position;
			posicion.x = -4;
			transform.position = posicion;
		}
		if(PlayerPrefs.GetInt("Nivel") > 40 && PlayerPrefs.GetInt("Nivel") < 49)
		{
			Vector3 posicion = transform.position;
			posicion.x = -5;
			transform.position = posicion;
		}
		if(PlayerPrefs.GetInt("Nivel") > 48 && PlayerPrefs.GetInt("Nivel") < 57)
		{
			Vector3 posicion = transform.position;
			posicion.x = -6;
			transform.position = posicion;
		}
	}

	public void Update () {
	if(Input.touchCount == 0)
	{
	// Math.Round on a double rounds halves to even, so -1.5 targets -2 and -2.5 targets -2; at x =
	// -1.3 the target is -1 and the object moves right at moveSpeed per second.
	numero = (int)Math.Round(transform.position.x, 0);
	if(transform.position.x < numero)
	transform.Translate(new Vector2(1, 0) * moveSpeed * Time.deltaTime);
	if(transform.position.x > numero)
	transform.Translate(new Vector2(-1, 0) * moveSpeed * Time.deltaTime);
	}
	if( Activo)
	{
		if(counter < 0.7f)
		counter += Time.deltaTime;
		if(counter >= 0.7f)
		{
		if(transform.position.x < menor)
		{
			Vector3 limiteMenor = transform.position;
			limiteMenor.x = menor;
			transform.position = limiteMenor;
		}

		if(transform.position.x > mayor)
		{
			Vector3 limiteMayor = transform.position;
			limiteMayor.x = mayor;
			transform.position = limiteMayor;
		}

		if(Input.touchCount > 0)
		{
			for (var i = 0; i < Input.touchCount; i++)
			{
				var touch = Input.GetTouch (i);
				if (touch.phase == TouchPhase.Began)
					if(GetComponent<GUITexture>().HitTest(touch.position))
						Mover = true;
			}
		}
		else
		Mover = false;

		if(Input.touchCount > 0)
		if (Input.GetTouch (0).phase == TouchPhase.Moved)
		if(Mover)
		{
		x = Input.GetTouch(0).deltaPosition.x;
		total = new Vector2(x, 0);
		Vector3 posicionY = transform.position;
		posicionY.y = y;
		transform.position = posicionY;
		Vector3 posicionZ = transform.position;
		posicionZ.z = 20;
		transform.position = posicionZ;
		if(transform.position.x >= menor)
		if(transform.position.x <= mayor)
		transform.position = Vector2.Lerp( transform.position, total , Time.deltaTime * speed);
		}
		}
	}
	}
}
