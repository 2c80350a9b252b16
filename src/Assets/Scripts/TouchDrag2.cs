/*
 * Vertical twin of TouchDrag: Start zeroes y, the first 0.7 seconds pin y at 0.007, then y is
 * clamped to [menor, mayor] and a moving first touch pulls the object toward its vertical delta
 * with x held at x and z at 20.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchDrag2 : MonoBehaviour {
	public float speed = 1;
	public float y;
	public float x;
	public Vector2 total;
	public float menor;
	public float mayor;
	public static float counter;

	public void Start () {
		Vector3 inicio = transform.position;
		inicio.y = 0;
		transform.position = inicio;
	}

	public void Update () {
		if(counter < 0.7f)
		{
			Vector3 inicio = transform.position;
			inicio.y = 0.007f;
			transform.position = inicio;
			counter += Time.deltaTime;
		}
		if(counter >= 0.7f)
		{
	if(transform.position.y < menor)
	{
		Vector3 limiteMenor = transform.position;
		limiteMenor.y = menor;
		transform.position = limiteMenor;
	}

	if(transform.position.y > mayor)
	{
		Vector3 limiteMayor = transform.position;
		limiteMayor.y = mayor;
		transform.position = limiteMayor;
	}

	if(Input.touchCount > 0)
	if (Input.GetTouch (0).phase == TouchPhase.Moved)
		{
	    y = Input.GetTouch(0).deltaPosition.y;
	    total = new Vector2( 0, y);
	    Vector3 posicionX = transform.position;
	    posicionX.x = x;
	    transform.position = posicionX;
	    Vector3 posicionZ = transform.position;
	    posicionZ.z = 20;
	    transform.position = posicionZ;
	    if(transform.position.y >= menor)
	    if(transform.position.y <= mayor)
	    transform.position = Vector2.Lerp( transform.position, total , Time.deltaTime * 0.04f);
		}
		}
	}
}
