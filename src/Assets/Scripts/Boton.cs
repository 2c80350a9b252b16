/*
 * Multipurpose touch button on a GUITexture. Inspector flags choose whether a touch toggles mute,
 * starts a new game, loads the next, menu or map scene, or retries the level; several flags may be
 * set and each fires in turn. The Mute PlayerPrefs key is applied every frame to
 * AudioListener.volume and to the On/Off icons.
 */
using System;
using UnityEngine;

[Serializable]
public class Boton : MonoBehaviour
{
	public bool Retry;

	public bool Exit;

	public bool Next;

	public string nivel;

	private int numero;

	public bool sonido;

	public bool Nuevo;

	public bool Back;

	public GameObject On;

	public GameObject Off;

	private bool Activo;

	public virtual void Start()
	{
		Activo = false;
	}

	public virtual void Update()
	{
		if (sonido)
		{
			if (PlayerPrefs.HasKey("Mute"))
			{
				AudioListener.volume = 0;
				Off.SetActive(true);
				On.SetActive(false);
			}
			if (!PlayerPrefs.HasKey("Mute"))
			{
				AudioListener.volume = 1;
				On.SetActive(true);
				Off.SetActive(false);
			}
		}
		int i;
		Touch myTouch;
		// With no lives or continues a Retry button dims to 10% alpha, and Activo stays true for
		// the rest of the scene, so it ignores touches.
		if (PlayerPrefs.GetInt("Continues") <= 0 && PlayerPrefs.GetInt("Vidas") <= 0 && Retry)
		{
			Activo = true;
			Color color = GetComponent<GUITexture>().color;
			color.a = 0.1f;
			GetComponent<GUITexture>().color = color;
		}
		if (Input.touchCount > 0 && !Activo)
		{
			for (i = 0; i < Input.touchCount; i++)
			{
				myTouch = Input.GetTouch(i);
				if (myTouch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(myTouch.position))
				{
					if (sonido)
					{
						if (PlayerPrefs.HasKey("Mute"))
						{
							PlayerPrefs.DeleteKey("Mute");
						}
						else
						{
							PlayerPrefs.SetInt("Mute", 1);
						}
					}
					if (Nuevo)
					{
						// NuevoJuego marks that starting stock was given, so only the first new
						// game sets 5 lives and 5 continues.
						if (!PlayerPrefs.HasKey("NuevoJuego"))
						{
							PlayerPrefs.SetInt("NuevoJuego", 0);
							PlayerPrefs.SetInt("Vidas", 5);
							PlayerPrefs.SetInt("Continues", 5);
						}
						Application.LoadLevel(nivel);
					}
					if (Next)
					{
						// Scenes are loaded by name, so from build index 3 this loads the scene
						// named 4.
						numero = Application.loadedLevel + 1;
						print(numero);
						Application.LoadLevel(numero + string.Empty);
					}
					if (Back)
					{
						print("tocado salida");
						Application.LoadLevel("Menu");
					}
					if (Exit)
					{
						print("tocado salida");
						Application.LoadLevel("Mapa");
					}
					if (Retry)
					{
						// The Activo guard means this runs only while a continue remains; it
						// spends one and restores 3 lives before reloading the current scene.
						if (PlayerPrefs.GetInt("Vidas") <= 0)
						{
							numero = PlayerPrefs.GetInt("Continues");
							numero--;
							PlayerPrefs.SetInt("Continues", numero);
							PlayerPrefs.SetInt("Vidas", 3);
							Application.LoadLevel(Application.loadedLevel);
						}
						if (PlayerPrefs.GetInt("Vidas") >= 1)
						{
							Application.LoadLevel(Application.loadedLevel);
						}
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}

	public Boton() : base()
	{
		nivel = "Menu";
	}
}
