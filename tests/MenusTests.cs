// Menús y mapa: solo los objetos que cada script busca o recibe.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the menu, end-of-level, map and counter scripts. Each test creates only the objects a
/// script looks for or receives, sets PlayerPrefs keys, touches buttons or feeds touches through
/// Host, and advances time. It then asserts on PlayerPrefs, GUITexture alpha, active objects and
/// Application.loadedLevelName, where an empty name means no level was loaded during the test.
/// </summary>
public class MenusTests : Prueba
{
    /// <summary>
    /// A bare 1×1 object at the origin, for scripts that only need something to find, toggle or
    /// carry a component.
    /// </summary>
    private static GameObject Objeto(string nombre) => Escena.Crear(nombre, 0, 0, 1, 1);

    /// <summary>
    /// The Estrella clones are counted among untagged objects, so they must be created untagged to
    /// be seen.
    /// </summary>
    private static int Estrellas() => GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == "Estrella(Clone)");

    [Fact]
    public void FinDeNivel_RetryGastaUnContinueNextAvanzaYExitYBackSalen()
    {
        // Retry must reload the level that is current, so level 2 is loaded first.
        Application.LoadLevel("2");
        Host.Step();
        // With 0 lives and 2 continues, Retry must trade one continue for 3 lives: Continues 2 →
        // 1, Vidas 0 → 3.
        Guardar(("Vidas", 0), ("Continues", 2));
        var retry = Boton<Boton>("Retry");
        retry.Retry = true;
        Tocar(retry);
        Assert.Equal((1, 3, "2"), (PlayerPrefs.GetInt("Continues"), PlayerPrefs.GetInt("Vidas"), Application.loadedLevelName));
        // The reload replaces the scene, so the Retry object must no longer be found.
        Assert.Null(GameObject.Find("Retry"));
        var next = Boton<Boton>("Next");
        next.Next = true;
        Tocar(next);
        // Next must go from level 2 to level 3.
        Assert.Equal("3", Application.loadedLevelName);
        var exit = Boton<Boton>("Exit");
        exit.Exit = true;
        Tocar(exit);
        // Exit leads to Mapa, and Back leads to Menu.
        Assert.Equal("Mapa", Application.loadedLevelName);
        var back = Boton<Boton>("Back");
        back.Back = true;
        Tocar(back);
        Assert.Equal("Menu", Application.loadedLevelName);
        Application.LoadLevel("Mapa");
        Host.Step();
        // A Menu component with Exit, on the Mapa scene, must also lead to Menu.
        var salir = Boton<Menu>("Salir");
        salir.Exit = true;
        Tocar(salir);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void FinDeNivel_SinVidasNiContinuesRetrySeApagaYNoHaceNada()
    {
        var retry = Boton<Boton>("Retry");
        var otro = Boton<Menu>("Otro", 0.2f);
        (retry.Retry, otro.Retry) = (true, true);
        Tocar(retry);
        Tocar(otro);
        // With no lives and no continues, both kinds of Retry button must fade to alpha 0.1 and
        // leave the counters and the loaded level untouched.
        Assert.Equal((0.1f, 0.1f), (retry.GetComponent<GUITexture>().color.a, otro.GetComponent<GUITexture>().color.a));
        Assert.Equal((0, 0, string.Empty), (PlayerPrefs.GetInt("Continues"), PlayerPrefs.GetInt("Vidas"), Application.loadedLevelName));
    }

    [Fact]
    public void Intro_TrasCincoSegundosCargaElMenu()
    {
        Objeto("Intro").AddComponent<Intro>();
        // At 4.9 s no level is loaded yet, and by 5.1 s Menu must be loaded.
        Host.Run(4.9f);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void Titulo_PrimeraPartidaDaVidasYContinuesSinVidasGastaUnContinueYEraseBorraTodo()
    {
        Objeto("Titulo").AddComponent<Titulo>();
        // A first run with no saved keys must write Vidas 5, Continues 3 and NuevoJuego 1.
        Host.Step();
        Assert.Equal((5, 3, 1), (PlayerPrefs.GetInt("Vidas"), PlayerPrefs.GetInt("Continues"), PlayerPrefs.GetInt("NuevoJuego")));
        PlayerPrefs.SetInt("Vidas", 0);
        // A new Titulo that finds Vidas 0 must turn one continue into 3 lives, taking Continues
        // from 3 to 2.
        Objeto("Titulo2").AddComponent<Titulo>();
        Host.Step();
        Assert.Equal((3, 2), (PlayerPrefs.GetInt("Vidas"), PlayerPrefs.GetInt("Continues")));
        // Erase must remove the saved keys, checked here through NuevoJuego and Vidas.
        Objeto("Titulo3").AddComponent<Titulo>().Erase = true;
        Host.Step();
        Assert.False(PlayerPrefs.HasKey("NuevoJuego") || PlayerPrefs.HasKey("Vidas"));
    }

    [Fact]
    public void Menu_NuevoEmpiezaLaPartidaYElSonidoSeApagaYSeEnciende()
    {
        var nuevo = Boton<Boton>("Nuevo");
        var sonido = Boton<Boton>("Sonido", 0.2f);
        (nuevo.Nuevo, nuevo.nivel, sonido.sonido, sonido.On, sonido.Off) = (true, "Mapa", true, Objeto("On"), Objeto("Off"));
        // The first touch must set the Mute key, silence AudioListener and show Off. The second
        // must delete Mute, restore volume 1 and show On.
        Tocar(sonido);
        Assert.Equal((true, 0f, true), (PlayerPrefs.HasKey("Mute"), AudioListener.volume, sonido.Off.activeInHierarchy && !sonido.On.activeInHierarchy));
        Tocar(sonido);
        Assert.Equal((false, 1f, true), (PlayerPrefs.HasKey("Mute"), AudioListener.volume, sonido.On.activeInHierarchy && !sonido.Off.activeInHierarchy));
        // Nuevo must reset Vidas and Continues to 5 each and load the level named in nivel.
        Tocar(nuevo);
        Assert.Equal((5, 5, "Mapa"), (PlayerPrefs.GetInt("Vidas"), PlayerPrefs.GetInt("Continues"), Application.loadedLevelName));
    }

    [Fact]
    public void Mapa_CadaNivelMuestraSusEstrellasSeApagaBloqueadoYAbreConUnToque()
    {
        // Only the presence of the keys 2-1 and 2-2 should matter, since they hold 0 yet must give
        // two stars.
        Guardar(("Nivel", 2), ("2-1", 0), ("2-2", 0), ("Vidas", 1));
        var dos = Boton<Nivel>("2");
        var tres = Boton<Nivel>("3", 0.2f);
        (dos.Cartel, tres.Cartel) = (Objeto("Cartel"), Objeto("Cartel"));
        dos.Cartel.SetActive(false);
        tres.Cartel.SetActive(false);
        Host.Step();
        // Two Estrella clones for the two saved stars of level 2.
        Assert.Equal(2, Estrellas());
        // Level 3 lies beyond the reached Nivel 2, so it must fade to alpha 0.1 and ignore the
        // touch. Level 2 stays at full alpha and loads.
        Assert.Equal((1f, 0.1f), (dos.GetComponent<GUITexture>().color.a, tres.GetComponent<GUITexture>().color.a));
        Tocar(tres);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        Tocar(dos);
        Assert.Equal("2", Application.loadedLevelName);
    }

    [Fact]
    public void Mapa_SinVidasElToqueMuestraElCartelYUnToqueLargoNoCarga()
    {
        // Nivel 5 unlocks level 1, but Vidas is not set here, so the touch must only show Cartel.
        PlayerPrefs.SetInt("Nivel", 5);
        var uno = Boton<Nivel>("1");
        uno.Cartel = Objeto("Cartel");
        uno.Cartel.SetActive(false);
        Host.Step();
        Tocar(uno);
        Assert.True(uno.Cartel.activeInHierarchy);
        uno.Cartel.SetActive(false);
        PlayerPrefs.SetInt("Vidas", 3);
        // With lives back, a touch held 0.3 s before release must not load the level.
        Host.SetTouches(new Touch { position = new Vector2(640, 360), phase = TouchPhase.Began });
        Host.Run(0.3f);
        Host.SetTouches();
        Host.Run(0.1f);
        Assert.Equal(string.Empty, Application.loadedLevelName);
    }

    [Fact]
    public void Islas_EmpiezanEnElMundoAlcanzadoSeArrastranYSeAsientanAlSoltar()
    {
        // counter and Activo are static and shared by every TouchDragIslas, so they are reset
        // before use.
        PlayerPrefs.SetInt("Nivel", 10);
        (TouchDragIslas.counter, TouchDragIslas.Activo) = (0, true);
        var islas = Boton<TouchDragIslas>("Islas");
        (islas.menor, islas.mayor) = (-6, 0);
        Host.Step();
        // With Nivel 10 and bounds -6 to 0, the first step must place the islands at x -1.
        Assert.Equal(-1, islas.transform.position.x);
        Host.Run(0.7f);
        Host.SetTouches(new Touch { position = new Vector2(-1280, 360), phase = TouchPhase.Began });
        Host.Step();
        // A drag of +50 pixels must move them right, to between -0.5 and -0.1.
        Host.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(50, 0) });
        Host.Step();
        Assert.InRange(islas.transform.position.x, -0.5f, -0.1f);
        Host.SetTouches();
        // After release they must settle at 0, to one decimal place, within 0.5 s.
        Host.Run(0.5f);
        Assert.Equal(0, islas.transform.position.x, 1);
    }

    [Fact]
    public void Arrastre_FijaLaPosicionAlEmpezarYLuegoLaMueveEntreMenorYMayor()
    {
        (TouchDrag.counter, TouchDrag2.counter) = (0, 0);
        var mapa = Objeto("Mapa").AddComponent<TouchDrag>();
        var lista = Objeto("Lista").AddComponent<TouchDrag2>();
        (mapa.posicion, mapa.menor, mapa.mayor, lista.menor, lista.mayor) = (-2, -4, 4, -1, 1);
        Host.Run(0.5f);
        // After 0.5 s TouchDrag must sit at its posicion -2, and TouchDrag2 at y 0.007.
        Assert.Equal((-2f, 0.007f), (mapa.transform.position.x, lista.transform.position.y));
        Host.Run(0.3f);
        (mapa.transform.position, lista.transform.position) = (new Vector3(9, 0, 0), new Vector3(0, -5, 0));
        Host.Step();
        Assert.Equal((4f, -1f), (mapa.transform.position.x, lista.transform.position.y));
        // A large move delta must pull both back inside the range: x below 4 and y above -1.
        Host.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-3000, 3000) });
        Host.Step();
        Assert.True(mapa.transform.position.x < 4 && lista.transform.position.y > -1);
    }

    [Fact]
    public void Cofre_CuentaHastaListoYAlAbrirloDaContinuesYVuelveAEsperar()
    {
        Escena.Sonidos();
        var cofre = Boton<Tiempo>("Cofre");
        (cofre.Mostrar, cofre.necesario) = (Escena.Texto("Espera"), 90);
        Tocar(cofre);
        Assert.Matches("^01:(30|29)$", cofre.Mostrar.GetComponent<GUIText>().text);
        Assert.False(Tiempo.Tocado);
        // Setting TiempoNecesario one below the stored TiempoActual makes the wait already over,
        // so the next step must show Ready!.
        PlayerPrefs.SetInt("TiempoNecesario", PlayerPrefs.GetInt("TiempoActual") - 1);
        Host.Step();
        Assert.Equal("Ready!", cofre.Mostrar.GetComponent<GUIText>().text);
        // Opening must spawn a Recompensa clone within 0.7 s. By 7.2 s it must have added 1 to 3
        // continues, cleared Tocado and restarted the 90 s countdown.
        Tocar(cofre);
        Host.Run(0.7f);
        Assert.NotNull(GameObject.Find("Recompensa(Clone)"));
        Host.Run(6.5f);
        Assert.InRange(PlayerPrefs.GetInt("Continues"), 1, 3);
        Assert.False(Tiempo.Tocado);
        Assert.Matches("^01:(30|29)$", cofre.Mostrar.GetComponent<GUIText>().text);
    }

    [Fact]
    public void Contadores_MuestranContinuesPuntosVidasYCofre()
    {
        Guardar(("Continues", 1), ("Score", 2), ("Vidas", 3), ("CofreTiempo", 4));
        var contadores = new[] { "Continue", "Score", "Vidas", "Tiempo" }.Select(campo =>
        {
            var texto = Escena.Texto(campo);
            // Each counter sets the CogerInt bool field of that name through reflection. A name
            // with no such field would make GetField return null and SetValue throw.
            typeof(CogerInt).GetField(campo).SetValue(texto.AddComponent<CogerInt>(), true);
            return texto.GetComponent<GUIText>();
        }).ToArray();
        Host.Step();
        // Every text must show its saved value: Continues, Score, Vidas and CofreTiempo in that
        // order.
        Assert.Equal(new[] { "1", "2", "3", "4" }, contadores.Select(t => t.text));
    }

    [Fact]
    public void Actualizar_SinVidasConContinuesCambiaUnoPorTresVidas()
    {
        Guardar(("Vidas", 0), ("Continues", 2));
        Objeto("Actualizar").AddComponent<Actualizar>();
        // Within 0.1 s, Vidas 0 with Continues 2 must become Vidas 3 with Continues 1.
        Host.Run(0.1f);
        Assert.Equal((3, 1), (PlayerPrefs.GetInt("Vidas"), PlayerPrefs.GetInt("Continues")));
    }

    [Fact]
    public void Retry_CargaSuNivelSalvoConLaExplicacion()
    {
        var retry = Boton<Retry>("Retry");
        retry.nivel = "1";
        PlayerPrefs.SetInt("Explicacion", 1);
        // While the Explicacion key exists the touch must load nothing. Once the key is deleted,
        // it must load nivel "1".
        Tocar(retry);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        PlayerPrefs.DeleteKey("Explicacion");
        Tocar(retry);
        Assert.Equal("1", Application.loadedLevelName);
    }
}
