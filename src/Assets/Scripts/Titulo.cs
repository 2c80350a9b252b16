/*
 * On start, spends one continue to refill 3 lives when lives are out, seeds 5 lives and 3
 * continues on a first run, and with Erase set wipes every preference last.
 */
using System;
using UnityEngine;

[Serializable]
public class Titulo : MonoBehaviour {
	public bool Erase;
	private int numero;

	public void Start()
	{

	 if(PlayerPrefs.GetInt("Vidas") <= 0 && PlayerPrefs.GetInt("Continues") > 0)
	 {
	 	numero = PlayerPrefs.GetInt("Continues");
	 	numero --;
	 	PlayerPrefs.SetInt("Continues" , numero);
	 	PlayerPrefs.SetInt("Vidas" , 3);
	 }

	 if(!PlayerPrefs.HasKey("NuevoJuego"))
	 {
	 PlayerPrefs.SetInt("Vidas" , 5);
	 PlayerPrefs.SetInt("Continues" , 3);
	 PlayerPrefs.SetInt("NuevoJuego" , 1);
	 }

	if(Erase)
	PlayerPrefs.DeleteAll();

	}
 }
