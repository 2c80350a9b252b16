/*
 * Sound effect hub: each public method plays one assigned clip once at full volume through the
 * AudioSource on the same GameObject, so other scripts can trigger effects by name; Tiempo, for
 * instance, finds the object called "SONIDOS" and calls victoria.
 */
using System;
using UnityEngine;

[Serializable]
public class Sonidos : MonoBehaviour {
	public AudioClip Disparo;
	public AudioClip DisparoTriple;
	public AudioClip DisparoNinja;
	public AudioClip Escudo;
	public AudioClip Bloque;
	public AudioClip Bola;
	public AudioClip Objeto;
	public AudioClip Vida;
	public AudioClip Puntos;
	public AudioClip Golpe;
	public AudioClip Muerte;
	public AudioClip Victoria;
	public AudioClip Arma;
	public AudioClip Paso;

	private AudioSource audio;
	private GameObject Destruir;

	/// <summary>
	/// PlayOneShot layers the clip over anything already playing instead of replacing it, so rapid
	/// calls overlap; with no AudioSource on this object GetComponent returns null and the call
	/// throws.
	/// </summary>
	public void escudo () { // Sonido del escudo
	GetComponent<AudioSource>().PlayOneShot(Escudo, 1);
	}
	public void paso () {
	GetComponent<AudioSource>().PlayOneShot(Paso, 1);
	}
	public void bloque () {
	GetComponent<AudioSource>().PlayOneShot(Bloque, 1);
	}
	public void disparo () {
	GetComponent<AudioSource>().PlayOneShot(Disparo, 1);
	}
	public void disparotriple () {
	GetComponent<AudioSource>().PlayOneShot(DisparoTriple, 1);
	}
	public void disparoninja () {
	GetComponent<AudioSource>().PlayOneShot(DisparoNinja, 1);
	}
	public void bola () {
	GetComponent<AudioSource>().PlayOneShot(Bola, 1);
	}
	public void objeto () {
	GetComponent<AudioSource>().PlayOneShot(Objeto, 1);
	}
	public void vida () {
	GetComponent<AudioSource>().PlayOneShot(Vida , 1);
	}
	public void puntos()  {
	GetComponent<AudioSource>().PlayOneShot(Puntos , 1);
	}
	public void golpe ()  {
	GetComponent<AudioSource>().PlayOneShot(Golpe , 1);
	}
	public void muerte ()  {
	GetComponent<AudioSource>().PlayOneShot(Muerte , 1);
	}
	public void victoria () {
	GetComponent<AudioSource>().PlayOneShot(Victoria , 1);
	}
	public void arma ()  {
	GetComponent<AudioSource>().PlayOneShot(Arma , 1);
	}
	}
