/*
 * Menu-screen bouncing ball: it is held by drag for tiempo seconds, then launched straight up at
 * y. Each collision rewrites velocity so side hits send it off at speed x and floor hits aim for
 * the height altura.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BolaMenu : MonoBehaviour
{
	public float x;

	public float y;

	public Vector2 Movimiento;

	public float altura;

	public virtual IEnumerator Start()
	{
		GetComponent<Rigidbody2D>().drag = 10000000;
		yield return new WaitForSeconds(tiempo);
		Empezar();
	}

	public virtual void Empezar()
	{
		GetComponent<Rigidbody2D>().drag = 0;
		Vector2 velocidadActual = GetComponent<Rigidbody2D>().velocity;
		velocidadActual.y = y;
		GetComponent<Rigidbody2D>().velocity = velocidadActual;
	}

	public virtual void FixedUpdate()
	{
		// Records velocity each physics step for the collision handler to read.
		Movimiento = GetComponent<Rigidbody2D>().velocity;
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		ContactPoint2D hit = coll.contacts[0];
		Vector3 Vel_out = Vector3.Reflect(Movimiento, hit.normal);
		if (!(hit.normal.x >= 0))
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(-x, Movimiento.y);
		}
		else
		{
			if (!(hit.normal.x <= 0))
			{
				GetComponent<Rigidbody2D>().velocity = new Vector2(x, Movimiento.y);
			}
			else
			{
				// The vertical handling runs only when normal.x is exactly 0, so a contact with
				// any sideways component changes horizontal speed alone.
				if (!(hit.normal.y >= 0))
				{
					if (!(Mathf.Abs(Movimiento.y) >= 1))
					{
						GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, -1);
					}
					else
					{
						GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, -Mathf.Abs(Movimiento.y));
					}
				}
				else
				{
					if (!(hit.normal.y <= 0))
					{
						var relPos = transform.position.y - altura;
						if (!(relPos <= 0))
						{
							relPos = 0;
						}
						// Gravity.y is negative and relPos is at most 0, so the product is
						// non-negative; a ball at or above altura gets an upward speed of 1.
						var newYVel = Mathf.Sqrt(2 * relPos * Physics2D.gravity.y * GetComponent<Rigidbody2D>().gravityScale);
						if (newYVel == 0)
						{
							newYVel = 1f;
						}
						GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, newYVel);
					}
				}
			}
		}
		Movimiento = GetComponent<Rigidbody2D>().velocity;
	}

	public virtual void Main()
	{
	}

	public float velocidad;

	public float velocidad2;

	public float tiempo;

	public BolaMenu() : base()
	{
	}
}
