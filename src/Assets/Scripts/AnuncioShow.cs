/*
 * Ad button: a touch on its GUITexture asks the object named Anuncio to show an ad, and when the
 * VideoVisto key appears it grants one extra life and hides Desactivar. Start clears the key so a
 * flag left from earlier grants nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class AnuncioShow : MonoBehaviour
{
	public int numero;

	public GameObject Desactivar;

	public virtual void Start()
	{
		PlayerPrefs.DeleteKey("VideoVisto");
	}

	public virtual void Update()
	{
		if (PlayerPrefs.HasKey("VideoVisto"))
		{
			PlayerPrefs.DeleteKey("VideoVisto");
			numero = PlayerPrefs.GetInt("Vidas");
			numero++;
			PlayerPrefs.SetInt("Vidas", numero);
			Desactivar.SetActive(false);
		}
		if (Input.touchCount > 0)
		{
			for (var i = 0; i < Input.touchCount; i++)
			{
				Touch myTouch = Input.GetTouch(i);
				if (myTouch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(myTouch.position))
				{
					GameObject.Find("Anuncio").GetComponent<Anuncio>().Mostrar();
				}
			}
		}
	}

	public virtual void Main()
	{
	}

	public AnuncioShow() : base()
	{
	}
}
