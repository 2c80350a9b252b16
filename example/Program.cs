// El arranque: el nivel 1 jugado solo, a 60 fotogramas por segundo. El jugador se pone por delante de
// la bola más cercana con la tecla d (o a), dispara soltando k cuando la bola viene hacia él, y se
// cuenta lo que pasa hasta ganar o perder.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        UnityEngine.Random.InitState(2);
        Escena.Preparar();
        PlayerPrefs.SetInt("Vidas", 3);
        Application.LoadLevel("1");
        Escena.Fotograma();
        var player = GameObject.Find("Player").GetComponent<Player>();
        string antes = string.Empty;
        float final = 0;
        for (int fotograma = 0; fotograma < 90 * 60 && final < 4; fotograma++)
        {
            var bolas = GameObject.FindGameObjectsWithTag("bola");
            float x = player.transform.position.x;
            var bola = bolas.OrderBy(b => Math.Abs(b.transform.position.x - x)).FirstOrDefault();
            float sentido = bola == null ? 0 : Math.Sign(bola.GetComponent<Rigidbody2D>().velocity.x);
            bool viene = bola != null && sentido == Math.Sign(x - bola.transform.position.x);
            float distancia = bola == null ? 0 : bola.transform.position.x - x + sentido * (viene ? 1.2f : -1.5f);
            Host.SetKey("d", distancia > 0.3f);
            Host.SetKey("a", distancia < -0.3f);
            Host.SetKey("k", fotograma % 2 == 0 && GameObject.FindGameObjectsWithTag("municion").Length == 0 && viene && Math.Abs(distancia) < 0.4f);
            Escena.Fotograma();
            string ahora = "score " + PlayerPrefs.GetInt("Score") + ", balls left " + GameObject.FindGameObjectsWithTag("bola").Length + ", lives " + PlayerPrefs.GetInt("Vidas");
            if (ahora != antes)
                Console.WriteLine("[" + (fotograma / 60f).ToString("0.00") + " s] " + (antes = ahora));
            if (player.CartelGanar.activeInHierarchy || player.CartelPerder.activeInHierarchy)
                final += Time.deltaTime;
        }
        if (player.CartelGanar.activeInHierarchy)
            Console.WriteLine("won with " + Enumerable.Range(1, 3).Count(n => PlayerPrefs.HasKey("1-" + n)) + " stars, " + player.Cronometro.GetComponent<GUIText>().text + " left; level reached: " + PlayerPrefs.GetInt("Nivel"));
        if (player.CartelPerder.activeInHierarchy)
            Console.WriteLine("lost a life: " + PlayerPrefs.GetInt("Vidas") + " left" + (player.CartelContinue.activeInHierarchy ? ", continue?" : string.Empty));
    }
}
