/*
 * Controls a bouncing ball in play. Start either holds an Inicial ball still for 4 seconds or
 * launches it at once through Empezar, which sets velocity to (±x, y) with Derecha picking the
 * sign. OnCollisionEnter2D replaces the physics response so horizontal speed stays at x and floor
 * bounces aim for the height altura. Update freezes and later restores motion around
 * Congelar.Activo. Golpe splits the ball into two smaller prefabs from Resources, may drop an item
 * and destroys the original. The static detener flag pins every ball with a huge drag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Bola : MonoBehaviour
{
	/// <summary>
	/// Shared by all balls; while true, FixedUpdate sets an enormous drag that holds every ball in
	/// place, and Start clears it.
	/// </summary>
	[NonSerialized()]
	public static bool detener = true;

	[NonSerialized()]
	public static float xx;

	/// <summary>
	/// Velocity saved while frozen, restored once Congelar.Activo turns off.
	/// </summary>
	public float guardar;

	public float guardary;

	public float x;

	public float y;

	public Vector2 Movimiento;

	public float altura;

	/// <summary>
	/// Set by Rebotar and Veloz; Golpe passes both on to the two child balls, so boosts carry
	/// through every later split.
	/// </summary>
	public bool MasRebote;

	public bool MasVelocidad;

	/// <summary>
	/// Size flags; Golpe maps each to the next smaller prefab, and s is the smallest, which does
	/// not split.
	/// </summary>
	public bool xxl;

	public bool xl;

	public bool l;

	public bool m;

	public bool s;

	/// <summary>
	/// The h-prefixed flags form a parallel chain that ends at hs.
	/// </summary>
	public bool hxxl;

	public bool hxl;

	public bool hl;

	public bool hm;

	public bool hs;

	/// <summary>
	/// Start sets gravityScale to 0 for Hexa balls, so their vertical speed comes from y rather
	/// than a bounce height.
	/// </summary>
	public bool Hexa;

	/// <summary>
	/// Inicial balls wait 4 seconds before moving; others start at once.
	/// </summary>
	public bool Inicial;

	public bool Derecha;

	private GameObject clone;

	private GameObject clone2;

	private float yy;

	private string nombre;

	private float pos;

	private float counterdetener;

	private float counterBomba;

	[NonSerialized()]
	public static float Congelacion;

	public virtual void Golpe()
	{
		// The int overload of Random.Range excludes the upper bound, so numero is 0 to 100; only 0
		// to 4 index Objetos and drop an item, about a 5% chance.
		numero = UnityEngine.Random.Range(0, 101);
		print("numero : " + numero);
		// Collider and renderer go off first so the ball cannot be hit again before Destroy takes
		// effect; FixedUpdate's bomb check also tests the collider.
		GetComponent<Collider2D>().enabled = false;
		GetComponent<Renderer>().enabled = false;
		yy = transform.position.y;
		// Each size picks the next smaller prefab and a spawn offset that halves per step, e.g.
		// xxl spawns two xl balls 1.2 units either side.
		if (xxl)
		{
			nombre = "xl";
			pos = 1.2f;
		}
		if (xl)
		{
			nombre = "l";
			pos = 0.6f;
		}
		if (l)
		{
			nombre = "m";
			pos = 0.3f;
		}
		if (m)
		{
			nombre = "s";
			pos = 0.15f;
		}
		if (hxxl)
		{
			nombre = "hxl";
			pos = 1.2f;
		}
		if (hxl)
		{
			nombre = "hl";
			pos = 0.6f;
		}
		if (hl)
		{
			nombre = "hm";
			pos = 0.3f;
		}
		if (hm)
		{
			nombre = "hs";
			pos = 0.15f;
		}
		if (numero <= 4)
		{
			objeto = (GameObject)UnityEngine.Object.Instantiate(Objetos[numero], transform.position, transform.rotation);
			objeto.transform.rotation = new Quaternion(0, 0, 0, 1);
			objeto.transform.position = new Vector3(transform.position.x, transform.position.y, 0);
		}
		// The two children copy the sprite color, spawn at the original height with z of 1, and
		// head right and left.
		if (!s)
		{
			if (!hs)
			{
				clone = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Bolas/" + nombre, typeof(GameObject)));
				clone.GetComponent<SpriteRenderer>().color = gameObject.GetComponent<SpriteRenderer>().color;
				clone.transform.position = new Vector3(transform.position.x + pos, yy, 1);
				clone.GetComponent<Bola>().Derecha = true;
				clone2 = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Bolas/" + nombre, typeof(GameObject)));
				clone2.GetComponent<SpriteRenderer>().color = gameObject.GetComponent<SpriteRenderer>().color;
				clone2.transform.position = new Vector3(transform.position.x - pos, yy, 1);
				clone2.GetComponent<Bola>().Derecha = false;
				if (MasRebote)
				{
					clone.SendMessage("Rebotar");
					clone2.SendMessage("Rebotar");
				}
				if (MasVelocidad)
				{
					clone.SendMessage("Veloz");
					clone2.SendMessage("Veloz");
				}
			}
		}
		// Needs an object named SONIDOS carrying a Sonidos component.
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().bola();
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Veloz()
	{
		// Speeds up horizontal motion by half again, e.g. x of 2 becomes 3.
		x *= 1.5f;
		MasVelocidad = true;
	}

	public virtual void Rebotar()
	{
		// Hexa balls get 1.5 times y; others raise the bounce height altura by 1.5 units.
		if (Hexa)
		{
			y *= 1.5f;
			MasRebote = true;
		}
		else
		{
			altura += 1.5f;
			MasRebote = true;
		}
	}

	public virtual IEnumerator Start()
	{
		if (Hexa)
		{
			GetComponent<Rigidbody2D>().gravityScale = 0;
		}
		if (Inicial)
		{
			// Inicial balls apply the MasRebote and MasVelocidad boosts themselves, since nothing
			// sent them Rebotar or Veloz.
			if (MasRebote)
			{
				if (Hexa)
				{
					y *= 1.5f;
				}
				else
				{
					altura += 1.5f;
				}
			}
			if (MasVelocidad)
			{
				x *= 1.5f;
			}
			// Clearing detener stops FixedUpdate forcing drag, while the drag set next still holds
			// the ball until Empezar resets it to 0.
			detener = false;
			GetComponent<Rigidbody2D>().drag = 10000000;
			yield return new WaitForSeconds(4);
			Empezar();
		}
		if (!Inicial)
		{
			detener = false;
			Empezar();
		}
	}

	public virtual void Empezar()
	{
		// Drag returns to 0 and velocity becomes (x, y) moving right or (-x, y) moving left.
		GetComponent<Rigidbody2D>().drag = 0;
		Vector2 velocidad = GetComponent<Rigidbody2D>().velocity;
		velocidad.y = y;
		GetComponent<Rigidbody2D>().velocity = velocidad;
		if (Derecha)
		{
			velocidad = GetComponent<Rigidbody2D>().velocity;
			velocidad.x = x;
			GetComponent<Rigidbody2D>().velocity = velocidad;
		}
		if (!Derecha)
		{
			velocidad = GetComponent<Rigidbody2D>().velocity;
			velocidad.x = -x;
			GetComponent<Rigidbody2D>().velocity = velocidad;
		}
	}

	public virtual void Update()
	{
		// While frozen the velocity is saved every frame and drag holds the ball.
		if (Congelar.Activo)
		{
			Congelada = true;
			guardar = GetComponent<Rigidbody2D>().velocity.x;
			guardary = GetComponent<Rigidbody2D>().velocity.y;
			GetComponent<Rigidbody2D>().drag = 10000000;
		}
		if (!Congelar.Activo)
		{
			if (Congelada)
			{
				// The saved values decay under the drag, so a saved x of exactly 0 falls back to
				// ±x and a saved y of 1 or less falls back to y; a ball frozen at rest still moves
				// again.
				if (guardar == 0)
				{
					if (Derecha)
					{
						guardar = x;
					}
					if (!Derecha)
					{
						guardar = -x;
					}
				}
				Vector2 velocidad = GetComponent<Rigidbody2D>().velocity;
				velocidad.x = guardar;
				GetComponent<Rigidbody2D>().velocity = velocidad;
				if (!(guardary > 1))
				{
					guardary = y;
				}
				velocidad = GetComponent<Rigidbody2D>().velocity;
				velocidad.y = guardary;
				GetComponent<Rigidbody2D>().velocity = velocidad;
				GetComponent<Rigidbody2D>().drag = 0;
				Congelada = false;
			}
		}
	}

	public float pillada;

	public virtual void FixedUpdate()
	{
		// pillada counts time with zero horizontal speed while not stopped; past 2 seconds the
		// ball is forced to velocity (x, x) every step until it moves sideways, which resets the
		// count.
		if (!(pillada <= 2))
		{
			Vector2 velocidad = GetComponent<Rigidbody2D>().velocity;
			velocidad.x = x;
			GetComponent<Rigidbody2D>().velocity = velocidad;
			velocidad = GetComponent<Rigidbody2D>().velocity;
			velocidad.y = x;
			GetComponent<Rigidbody2D>().velocity = velocidad;
		}
		if (GetComponent<Rigidbody2D>().velocity.x == 0 && !detener)
		{
			pillada += Time.deltaTime;
		}
		if (GetComponent<Rigidbody2D>().velocity.x != 0)
		{
			pillada = 0;
		}
		// During a bomb, any ball larger than s or hs splits once counterBomba passes 0.5 seconds;
		// its children start at 0 and split half a second later, repeating down to the smallest
		// size.
		if (Player.Bomba)
		{
			counterBomba += Time.deltaTime;
			if (!s)
			{
				if (!hs)
				{
					if (!(counterBomba <= 0.5f) && GetComponent<Collider2D>().enabled)
					{
						Golpe();
					}
				}
			}
		}
		// Balls leaving the square from -20 to 20 on either axis are destroyed.
		if (!(transform.position.y >= -20))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		if (!(transform.position.y <= 20))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		if (!(transform.position.x <= 20))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		if (!(transform.position.x >= -20))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		// Movimiento records the velocity each physics step for OnCollisionEnter2D to read.
		Movimiento = GetComponent<Rigidbody2D>().velocity;
		if (detener)
		{
			GetComponent<Rigidbody2D>().drag = 10000000;
		}
	}

	private ContactPoint2D hit;

	private Vector3 Vel_out;

	private float relPos;

	private float newYVel;

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (!Hexa)
		{
			// Side hits set horizontal speed to x away from the wall and keep Movimiento.y; a
			// normal.x of exactly 0 keeps the current direction, and since Mathf.Sign(0) is 1 a
			// ball with no sideways speed goes right.
			hit = coll.contacts[0];
			Vel_out = Vector3.Reflect(Movimiento, hit.normal);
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
					GetComponent<Rigidbody2D>().velocity = new Vector2(x * Mathf.Sign(Movimiento.x), GetComponent<Rigidbody2D>().velocity.y);
				}
			}
			// A ceiling hit (normal.y below 0) sends the ball down at no less than 1 unit per
			// second.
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
					// Sets the upward speed that rises exactly to altura: ball at -4, altura 0,
					// gravity -9.81, scale 1 gives sqrt(2 × -4 × -9.81) ≈ 8.86. Above altura,
					// relPos clamps to 0 and the speed falls back to 1.
					relPos = transform.position.y - altura;
					if (!(relPos <= 0))
					{
						relPos = 0;
					}
					newYVel = Mathf.Sqrt(2 * relPos * Physics2D.gravity.y * GetComponent<Rigidbody2D>().gravityScale);
					if (newYVel == 0)
					{
						newYVel = 1f;
					}
					GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, newYVel);
				}
			}
			Movimiento = GetComponent<Rigidbody2D>().velocity;
		}
		if (Hexa)
		{
			hit = coll.contacts[0];
			Vel_out = Vector3.Reflect(Movimiento, hit.normal);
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
					GetComponent<Rigidbody2D>().velocity = new Vector2(x * Mathf.Sign(Movimiento.x), GetComponent<Rigidbody2D>().velocity.y);
				}
			}
			if (!(hit.normal.y >= 0))
			{
				if (!(Mathf.Abs(Movimiento.y) >= 1))
				{
					// With little vertical speed, a Hexa ceiling hit uses the negated horizontal
					// speed just set as its vertical speed.
					GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, -GetComponent<Rigidbody2D>().velocity.x);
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
					relPos = transform.position.y - altura;
					if (!(relPos <= 0))
					{
						relPos = 0;
					}
					// Hexa balls have gravityScale 0, so this root is always 0 and the floor
					// bounce always uses y.
					newYVel = Mathf.Sqrt(2 * relPos * Physics2D.gravity.y * GetComponent<Rigidbody2D>().gravityScale);
					if (newYVel == 0)
					{
						newYVel = y;
					}
					GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, newYVel);
				}
			}
			Movimiento = GetComponent<Rigidbody2D>().velocity;
		}
	}

	public virtual void Main()
	{
	}

	public Bola() : base()
	{
		nombre = string.Empty;
	}

	private int numero;

	private GameObject objeto;

	/// <summary>
	/// Drop prefabs; Golpe indexes entries 0 to 4, so at least five are needed.
	/// </summary>
	public GameObject[] Objetos;

	/// <summary>
	/// Marks a ball frozen, so Update restores its velocity only once, on the first frame after
	/// Congelar.Activo ends.
	/// </summary>
	public bool Congelada;
}
