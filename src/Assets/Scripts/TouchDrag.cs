/*
 * Drags an object horizontally with the first touch: for the first 0.7 seconds it is held at x =
 * posicion, then x is clamped to [menor, mayor] and each finger movement pulls it toward that
 * frame's touch delta while y is fixed to y and z to 20.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchDrag : MonoBehaviour {
	public float speed = 1;
	public float x;
	public float y;
	public Vector2 total;
	public float menor;
	public float mayor;
	public float posicion;
	/// <summary>
	/// Static, so every instance adds to it and the hold ends sooner with more of them; it also
	/// keeps its value across scene loads.
	/// </summary>
	public static float counter;

	public void Start () {

	}

	public void Update () {

		if(counter < 0.7f)
		{
			Vector3 inicio = transform.position;
			inicio.x = posicion;
			transform.position = inicio;
			counter += Time.deltaTime;
		}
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
	if (Input.GetTouch (0).phase == TouchPhase.Moved)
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
	    transform.position = Vector2.Lerp( transform.position, total , Time.deltaTime * 0.02f);
		}
		}
	}
}
