/*
 * Drives ad loading from a persistent object. Each frame it decides from the stored lives and
 * continues whether the next request should be a rewarded video or a normal interstitial. It then
 * asks the GoogleMobileAdsDemoScript component on the same object to load it, waiting until more
 * than 5 seconds have passed since the last request. Mostrar hands display of a loaded
 * interstitial to that component and restarts the timer. Video and Normal are static, so every
 * script reads the same choice.
 */
using System;
using UnityEngine;

[Serializable]
public class Anuncio : MonoBehaviour
{
	public bool Activo;

	[NonSerialized()]
	public static bool Video;

	[NonSerialized()]
	public static bool Normal = true;

	public float counter;

	public bool N;

	public bool V;

	public virtual void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		Video = false;
		Normal = true;
		Activo = false;
	}

	public virtual void Mostrar()
	{
		print("Mostrar Anuncio");
		if (GoogleMobileAdsDemoScript.interstitial != null)
		{
			GetComponent<GoogleMobileAdsDemoScript>().Mostrar();
			counter = 0;
			Normal = true;
		}
	}

	private int n;

	public virtual void Update()
	{
		// Clamps negative lives and continues back to 0 once both have run out.
		if (PlayerPrefs.GetInt("Vidas") <= 0 && PlayerPrefs.GetInt("Continues") <= 0)
		{
			PlayerPrefs.SetInt("Vidas", 0);
			PlayerPrefs.SetInt("Continues", 0);
		}
		N = Normal;
		V = Video;
		counter += Time.deltaTime;
		if (PlayerPrefs.GetInt("Vidas") > 0)
		{
			Normal = true;
			Video = false;
		}
		// With no interstitial loaded and nothing left to play with, the next request switches
		// from a normal ad to a video.
		if (GoogleMobileAdsDemoScript.interstitial == null && PlayerPrefs.GetInt("Vidas") <= 0 && PlayerPrefs.GetInt("Continues") <= 0)
		{
			Normal = false;
			Video = true;
		}
		// Each load resets counter, so requests are spaced more than 5 seconds apart.
		if (!(counter <= 5))
		{
			if (Video)
			{
				GetComponent<GoogleMobileAdsDemoScript>().CargarVideo();
				Video = false;
				counter = 0;
			}
			if (GoogleMobileAdsDemoScript.interstitial == null)
			{
				if (Normal)
				{
					GetComponent<GoogleMobileAdsDemoScript>().Cargar();
					Normal = false;
					counter = 0;
				}
			}
		}
	}

	public virtual void Main()
	{
	}

	public Anuncio() : base()
	{
	}
}
