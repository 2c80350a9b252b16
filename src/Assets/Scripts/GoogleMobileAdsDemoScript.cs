/*
 * Loads one interstitial at a time into the shared static field, either plain (Cargar) or video
 * (CargarVideo). Mostrar shows it only once it has loaded. Closing it destroys it and clears the
 * field, and a closed video also sets the VideoVisto preference to 1.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

[Serializable]
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	[NonSerialized()]
	public static InterstitialAd interstitial;

	private bool video;

	public virtual void Cargar()
	{
		Pedir("ca-app-pub-3940256099942544/1033173712", false);
	}

	public virtual void CargarVideo()
	{
		Pedir("ca-app-pub-3940256099942544/8691691433", true);
	}

	private void Pedir(string unidad, bool esVideo)
	{
		video = esVideo;
		interstitial = new InterstitialAd(unidad);
		interstitial.OnAdClosed += Cerrado;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public virtual void Mostrar()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}

	private void Cerrado(object sender, EventArgs args)
	{
		interstitial.Destroy();
		interstitial = null;
		if (video)
		{
			PlayerPrefs.SetInt("VideoVisto", 1);
		}
	}
}
