/*
 * Each frame, when the lives count stored in PlayerPrefs is zero or less and a continue remains,
 * spends one continue and resets lives to 3.
 */
using System;
using UnityEngine;

[Serializable]
public class Actualizar : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public float n;

	public virtual void Update()
	{
		if (PlayerPrefs.GetInt("Vidas") <= 0 && PlayerPrefs.GetInt("Continues") > 0)
		{
			n = PlayerPrefs.GetInt("Continues");
			n -= 1;
			PlayerPrefs.SetInt("Continues", (int)n);
			PlayerPrefs.SetInt("Vidas", 3);
		}
	}

	public virtual void Main()
	{
	}

	public Actualizar() : base()
	{
	}
}
