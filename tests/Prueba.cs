// Lo común de las pruebas: cada una empieza con el motor vacío, los prefabs y las escenas del ejemplo,
// y lee lo que se escribe (los sonidos, los anuncios, los print de los scripts).
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base for all tests: its constructor runs before each test and rebuilds the engine state, output
/// capture, random seed and static flags.
/// </summary>
public abstract class Prueba
{
    /// <summary>
    /// Collects everything written to Console so tests can search it with ToString.
    /// </summary>
    protected readonly StringWriter Salida = new StringWriter();

    protected Prueba()
    {
        Console.SetOut(Salida);
        Escena.Preparar();
        // Seed 1 makes every test see the same random sequence unless it reseeds.
        UnityEngine.Random.InitState(1);
        (Bola.detener, Congelar.Activo, Congelar.tiempo, Player.Bomba, GoogleMobileAdsDemoScript.interstitial) = (true, false, 0, false, null);
    }

    /// <summary>
    /// Converts seconds to frames at 60 per second, rounded: 0.3 gives 18 frames and 4.9 gives 294.
    /// </summary>
    protected static void Segundos(float segundos)
    {
        for (int i = 0; i < Math.Round(segundos * 60); i++)
            Escena.Fotograma();
    }

    /// <summary>
    /// Loads level "3", runs one frame so its objects exist, moves the first ball to (8, 3, 1),
    /// then plays the given time.
    /// </summary>
    protected static Player Nivel(float segundos = 4.2f)
    {
        Application.LoadLevel("3");
        Escena.Fotograma();
        var player = GameObject.Find("Player").GetComponent<Player>();
        PrimeraBola().transform.position = new Vector3(8, 3, 1);
        Segundos(segundos);
        return player;
    }

    /// <summary>
    /// Throws IndexOutOfRangeException when no object is tagged "bola".
    /// </summary>
    protected static GameObject PrimeraBola() => GameObject.FindGameObjectsWithTag("bola")[0];

    protected static GameObject Cargar(string ruta, float x = 0, float y = 0) =>
        (GameObject)UnityEngine.Object.Instantiate(Resources.Load(ruta, typeof(GameObject)), new Vector3(x, y, 0), new Quaternion());

    protected static void Guardar(params (string clave, int valor)[] valores)
    {
        foreach (var (clave, valor) in valores)
            PlayerPrefs.SetInt(clave, valor);
    }

    /// <summary>
    /// Tries seeds 1, 2, 3 and so on until the first Range(0, maximo) draw satisfies vale, then
    /// reseeds with that seed so the next draw repeats it; it never returns if no seed ever
    /// matches.
    /// </summary>
    protected static void Sorteo(int maximo, Func<int, bool> vale)
    {
        int semilla = 0;
        do
            UnityEngine.Random.InitState(++semilla);
        while (!vale(UnityEngine.Random.Range(0, maximo)));
        UnityEngine.Random.InitState(semilla);
    }

    /// <summary>
    /// A null b makes the collision point back to a's own object.
    /// </summary>
    protected static void Chocar(Component a, GameObject b, float nx = 0, float ny = 0) => a.SendMessage("OnCollisionEnter2D", new Collision2D(b ?? a.gameObject, new Vector2(nx, ny)));

    /// <summary>
    /// Holds the key for one frame, then releases it for one frame.
    /// </summary>
    protected static void Soltar(string tecla)
    {
        Host.SetKey(tecla, true);
        Escena.Fotograma();
        Host.SetKey(tecla, false);
        Escena.Fotograma();
    }

    /// <summary>
    /// x and y are screen fractions, and the button is 0.1 by 0.1.
    /// </summary>
    protected static T Boton<T>(string nombre, float x = 0.5f, float y = 0.5f) where T : MonoBehaviour, new()
    {
        var boton = Escena.Crear(nombre, x, y, 0.1f, 0.1f);
        boton.AddComponent<GUITexture>();
        return boton.AddComponent<T>();
    }

    /// <summary>
    /// Scales the position by screen size to get pixels, touches for one step, then clears touches
    /// and steps again so the next touch starts fresh.
    /// </summary>
    protected static void Tocar(Component boton, TouchPhase fase = TouchPhase.Began, float dx = 0)
    {
        var p = boton.transform.position;
        Host.SetTouches(new Touch { position = new Vector2(p.x * Screen.width, p.y * Screen.height), phase = fase, deltaPosition = new Vector2(dx, 0) });
        Host.Step();
        Host.SetTouches();
        Host.Step();
    }
}
