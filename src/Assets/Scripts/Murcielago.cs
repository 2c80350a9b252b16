/*
 * Moves a bat toward the "Player" object using forces, and flaps between two sprites. After it
 * hits an object tagged "bola", it shows a hit sprite for a while before it can hit again.
 */
using System;
using UnityEngine;

[Serializable]
public class Murcielago : MonoBehaviour {
	
	public float frame;
	
	private float x;
	
	private float y;
	
	public float Speed;
	
	public float distancia;
	
	Vector2 velocidad;
	
	public float diferenciax;
	
	public float diferenciay;
	
	public GameObject Player;
	
	float counter;
	
	public Sprite uno;
	
	public Sprite dos;

	public Sprite tocado;
	
	public bool Activo;

	public Murcielago ()
	{
		Activo = true;
	}


	public virtual void Start ()
	{
		Player = GameObject.Find("Player");
		Activo = true;
	}

	public virtual void Update ()
	{
		counter += Time.deltaTime;
		// The force uses the direction picked on the previous frame.
		velocidad = new Vector2(x, y);
		diferenciax = transform.position.x - Player.transform.position.x;
		diferenciay = transform.position.y - Player.transform.position.y;
		GetComponent<Rigidbody2D>().AddForce(velocidad);
		// The direction changes only when the offset is beyond distancia; inside that band the
		// previous push continues.
		if (diferenciax < -distancia)
			x = Speed;
		if (diferenciax > distancia)
			x = -Speed;
		if (diferenciay < -distancia)
			y = Speed;
		if (diferenciay > distancia)
			y = -Speed;
		if (counter < frame)
			GetComponent<SpriteRenderer>().sprite = uno;
		if (counter > frame && counter < frame * 2)
			GetComponent<SpriteRenderer>().sprite = dos;
		// Between 2 and 3 frames the flap restarts, and the bat can hit again.
		if (counter > frame * 2 && counter < frame * 3){
		counter = 0;
		Activo = true;}
		if (counter >= frame * 3 && counter < frame * 6)
			GetComponent<SpriteRenderer>().sprite = tocado;
		if (counter > frame * 6)
			counter = 0;
	}

	public virtual void OnTriggerEnter2D (Collider2D coll)
	{
		if (Activo && coll.gameObject.tag == "bola"){
		coll.transform.SendMessage("Golpe");
		// A hit jumps the counter to 3 frames, so the hit sprite shows until 6 frames. With frame
		// = 0.2, that is 0.6 s, then it can hit again 0.4 s after that.
		counter = frame * 3;
		Activo = false;}
	}

	public virtual void Main ()
	{
	}
}
