/*
 * Reward chest on a real-time cooldown: Update stamps the current time into preferences, keeps a
 * due time "TiempoNecesario" necesario seconds ahead, shows the remaining mm:ss or "Ready!", and
 * once due lets a touch start Recompensa. That coroutine grants one to three continues and deletes
 * the due time, so the next Update schedules a fresh one. The static Tocado flag blocks further
 * touches while it runs.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Tiempo : MonoBehaviour {
	/// <summary>
	/// Static, so shared by every Tiempo instance and readable from other scripts; Start resets
	/// both.
	/// </summary>
	public static bool Activo;
	public static bool Tocado;
	public GameObject Mostrar;
	int diferencia;
	int difmin;
	int difseg;
	string min = String.Empty;
	string seg = String.Empty;
	public int necesario;
	public GameObject Cartel;
	public Texture normal;
	public Texture abierto1;
	public Texture abierto2;
	GameObject clone;
	int numero;
	int n;

	public void Start()
	{
	Tocado = false;
	Activo = false;
	}

	public IEnumerator Recompensa()
	{
		GetComponent<GUITexture>().texture = abierto1;
		yield return new WaitForSeconds(0.1f);
		GetComponent<GUITexture>().texture = abierto2;
		// Integer Random.Range excludes the upper bound, so numero is 1, 2 or 3, and the two
		// blocks below add a second and third reward only for 2 and 3.
		numero = UnityEngine.Random.Range(1,4);
		print(numero);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().victoria();
		clone = (GameObject)Instantiate(Resources.Load("Recompensa", typeof(GameObject)));
		clone.transform.position = new Vector3(transform.position.x , transform.position.y, 4);
		yield return new WaitForSeconds(2);
		Destroy(clone.gameObject);
		n = PlayerPrefs.GetInt("Continues");
		n ++;
		PlayerPrefs.SetInt("Continues" , n);
		if(numero > 1)
		{
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().victoria();
			clone = (GameObject)Instantiate(Resources.Load("Recompensa", typeof(GameObject)));
			clone.transform.position = new Vector3(transform.position.x , transform.position.y, 4);
			yield return new WaitForSeconds(2);
			Destroy(clone.gameObject);
			n = PlayerPrefs.GetInt("Continues");
			n ++;
			PlayerPrefs.SetInt("Continues" , n);
		}
		if(numero > 2)
		{
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().victoria();
			clone = (GameObject)Instantiate(Resources.Load("Recompensa", typeof(GameObject)));
			clone.transform.position = new Vector3(transform.position.x , transform.position.y, 4);
			yield return new WaitForSeconds(2);
			Destroy(clone.gameObject);
			n = PlayerPrefs.GetInt("Continues");
			n ++;
			PlayerPrefs.SetInt("Continues" , n);
		}
		GetComponent<GUITexture>().texture = abierto1;
		yield return new WaitForSeconds(0.1f);
		GetComponent<GUITexture>().texture = normal;
		PlayerPrefs.DeleteKey("TiempoNecesario");
		Tocado = false;

	}

	public void Update () {

		// Seconds since a fixed UTC reference; only differences between the stored values are
		// used, so the reference only shifts the absolute numbers.
		DateTime d0 = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
		double sec = (DateTime.UtcNow - d0).TotalSeconds;
		PlayerPrefs.SetInt("TiempoActual" , (int)sec);
		if(!PlayerPrefs.HasKey("TiempoNecesario"))
		PlayerPrefs.SetInt("TiempoNecesario" , (int)(necesario + sec));

		if(PlayerPrefs.HasKey("TiempoNecesario"))
		if(PlayerPrefs.GetInt("TiempoActual") >= PlayerPrefs.GetInt("TiempoNecesario"))
		Activo = true;
		else
		Activo = false;

		// Worked example: 125 seconds left gives 2 minutes and 5 seconds, shown as "02:05"; a
		// negative difference shows "Ready!" instead.
		diferencia = PlayerPrefs.GetInt("TiempoNecesario") - PlayerPrefs.GetInt("TiempoActual");
		difmin = diferencia / 60;
		difseg = diferencia % 60;
		if(difmin < 10)
		min = "0" + difmin;
		else
		min = "" + difmin;
		if(difseg < 10)
		seg = "0" + difseg;
		else
		seg = "" + difseg;

		if(diferencia >= 0)
		Mostrar.GetComponent<GUIText>().text = min + ":" + seg;
		else
		Mostrar.GetComponent<GUIText>().text = "Ready!";


		if(!Tocado && Input.touchCount > 0)
		for (var i = 0; i < Input.touchCount; i++)
		{
			var touch = Input.GetTouch (i);
			if (touch.phase == TouchPhase.Began)
				if(GetComponent<GUITexture>().HitTest(touch.position) && Activo)
				{
					Tocado = true;
					StartCoroutine(Recompensa());
				}

		}
	}
}
