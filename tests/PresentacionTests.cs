// Presentación y anuncios, comprobados fotograma a fotograma en tiempo de juego.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PresentacionTests : Prueba
{
    /// <summary>
    /// Builds a one-by-one object at height y with a SpriteRenderer and a Rigidbody2D added before
    /// T, so the component under test already has both when it starts, and returns the new T.
    /// </summary>
    private static T Figura<T>(string nombre, float y = 0) where T : MonoBehaviour, new()
    {
        var objeto = Escena.Crear(nombre, 0, y, 1, 1);
        objeto.AddComponent<SpriteRenderer>();
        objeto.AddComponent<Rigidbody2D>();
        return objeto.AddComponent<T>();
    }

    /// <summary>
    /// Reads the main texture of the object's Renderer material, which the figure and background
    /// tests compare with the textures they assign.
    /// </summary>
    private static Texture Textura(GameObject objeto) => objeto.GetComponent<Renderer>().material.mainTexture;

    [Fact]
    public void Animaciones_CambianCadaTiempoYSeVanEnElPrimerHuecoSalvoEnBucle()
    {
        var (a, b) = (new Sprite(), new Sprite());
        var (ta, tb) = (new Texture(), new Texture());
        var una = Figura<Explosion>("Una");
        var bucle = Figura<Explosion>("Bucle");
        var gui = Escena.Crear("Gui", 0, 0, 1, 1);
        gui.AddComponent<GUITexture>();
        var textos = gui.AddComponent<ExplosionGui>();
        (una.tiempo, una.uno, una.dos, bucle.tiempo, bucle.uno, bucle.dos, bucle.Loop) = (0.1f, a, b, 0.1f, a, b, true);
        (textos.tiempo, textos.uno, textos.dos) = (0.1f, ta, tb);
        // With a 0.1 s interval, after 0.15 s all three animations (two sprite ones and the GUI
        // one) still show their first frame.
        Host.Run(0.15f);
        Assert.Equal((a, a, ta), (una.GetComponent<SpriteRenderer>().sprite, bucle.GetComponent<SpriteRenderer>().sprite, gui.GetComponent<GUITexture>().texture));
        // At 0.25 s in total, the one-shot sprite and GUI animations have moved to their second
        // frame.
        Host.Run(0.1f);
        Assert.Equal((b, tb), (una.GetComponent<SpriteRenderer>().sprite, gui.GetComponent<GUITexture>().texture));
        // At 0.35 s neither one-shot object can be found; because of `??`, the null assertion
        // holds only if both are gone.
        Host.Run(0.1f);
        Assert.Null(GameObject.Find("Una") ?? GameObject.Find("Gui"));
        // At 1.7 s in total, the looping object still exists and shows its first frame again.
        Host.Run(1.35f);
        Assert.Equal(a, bucle.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void Figuras_GanadorSaltaCreceAterrizaYSeDeslizaYMuerteRompeElCristalYCae()
    {
        // Stores 0 under "Oscuridad" before the first step, so both figures start with that
        // preference value.
        PlayerPrefs.SetInt("Oscuridad", 0);
        var (uno, dos, normal) = (new Texture(), new Texture(), new Texture());
        var ganador = Figura<GandorAnimacion>("Ganador", -2);
        var muerte = Figura<MuerteAnimacion>("Muerte");
        (ganador.Sombra, ganador.posy, ganador.multiplicador, ganador.Muerte1, ganador.Muerte2, ganador.normal) = (Escena.Apagado("Sombra"), -3, 0.01f, uno, dos, normal);
        (muerte.Sombra, muerte.cristalroto, muerte.tiempo, muerte.multiplicador, muerte.Muerte1) = (Escena.Apagado("Sombra2"), Escena.Apagado("Cristal"), 0.5f, 0.01f, uno);
        // A single step is enough for both figures to start: the shadows turn on, the winner shows
        // the normal texture, and the falling figure is launched upward at between 13.5 and 18.
        Host.Step();
        Assert.True(ganador.Sombra.activeInHierarchy && muerte.Sombra.activeInHierarchy);
        Assert.Equal(normal, Textura(ganador.gameObject));
        Assert.InRange(muerte.GetComponent<Rigidbody2D>().velocity.y, 13.5f, 18);
        // At 1.55 s the winner has grown past 2.5 wide, the other figure has turned, both show the
        // first death texture, and the glass is shown while that body is held still with zero
        // gravity.
        Host.Run(1.55f);
        Assert.True(ganador.transform.localScale.x > 2.5f && muerte.transform.rotation.z > 0.8f);
        Assert.Equal((uno, uno), (Textura(ganador.gameObject), Textura(muerte.gameObject)));
        Assert.True(muerte.cristalroto.activeInHierarchy);
        Assert.Equal((0f, 0f), (muerte.GetComponent<Rigidbody2D>().velocity.y, muerte.GetComponent<Rigidbody2D>().gravityScale));
        // One second later the winner rests at (5.4, -3.01) with gravity off, while the other
        // figure is falling again.
        Host.Run(1);
        Assert.Equal((5.4f, -3.01f, 0f), (ganador.transform.position.x, ganador.transform.position.y, ganador.GetComponent<Rigidbody2D>().gravityScale));
        Assert.True(muerte.GetComponent<Rigidbody2D>().velocity.y < 0);
        // After three more seconds the falling figure is stopped and its gravity is zero again.
        Host.Run(3);
        Assert.Equal((0f, 0f), (muerte.GetComponent<Rigidbody2D>().velocity.y, muerte.GetComponent<Rigidbody2D>().gravityScale));
    }

    [Fact]
    public void Inicio_ElMuneconParpadeaSeAsustaCambiaElFondoYCaminaYEnElMapaSaluda()
    {
        // Six distinct sprites let each assertion tell exactly which pose is shown.
        var s = Enumerable.Range(0, 6).Select(_ => new Sprite()).ToArray();
        var menu = Figura<Inicio>("Menu");
        var mapa = Figura<Inicio>("Mapa");
        (menu.ganar, menu.susto, menu.normal, menu.D1, menu.D2, menu.I1, menu.v) = (s[0], s[1], s[2], s[3], s[4], s[5], 0.2f);
        (menu.Fondo, menu.Fondo2, mapa.Mapa, mapa.ganar, mapa.normal, mapa.v) = (Escena.Apagado("Fondo"), Escena.Crear("Fondo2", 0, 0, 1, 1), true, s[0], s[2], 0.2f);
        // Advances game time and returns the figure's current sprite, so the checks below
        // accumulate time: 0.1, 0.3, 0.6, 2.6, 2.9 and 3.9 s.
        Sprite Muneco(float segundos, Inicio inicio)
        {
            Host.Run(segundos);
            return inicio.GetComponent<SpriteRenderer>().sprite;
        }
        // At 0.1 s both figures show the normal sprite; at 0.3 s the map figure shows the winning
        // sprite while the menu one is still normal.
        Assert.Equal((s[2], s[2]), (Muneco(0.1f, menu), mapa.GetComponent<SpriteRenderer>().sprite));
        Assert.Equal((s[2], s[0]), (Muneco(0.2f, menu), mapa.GetComponent<SpriteRenderer>().sprite));
        Assert.Equal(s[0], Muneco(0.3f, menu));
        // At 2.6 s the menu figure shows I1, at 2.9 s the fright sprite, and at 3.9 s one of the
        // two walking sprites D1 or D2.
        Assert.Equal(s[5], Muneco(2, menu));
        Assert.Equal(s[1], Muneco(0.3f, menu));
        Assert.Contains(Muneco(1, menu), new[] { s[3], s[4] });
        Assert.True(menu.Fondo.activeInHierarchy && !menu.Fondo2.activeInHierarchy);
    }

    [Fact]
    public void Fondo_SeDesplazaDeDiaSeQuietoDeNocheYElEspecialCambiaDeVelocidad()
    {
        var (noche, dia) = (new Texture(), new Texture());
        var fondo = Figura<ScrollUV>("Fondo");
        var cinta = Figura<ScrollUV>("Cinta");
        (fondo.noche, fondo.dia, cinta.Fondo, cinta.especial, cinta.tiempo, cinta.nuevoX, cinta.xx) = (noche, dia, false, true, 0.5f, -1, false);
        Host.Step();
        // The hour is read after the step, and the expected texture follows the same rule: night
        // before 9 or after 20, day otherwise.
        int hora = DateTime.Now.Hour;
        Assert.Equal(hora < 9 || hora > 20 ? noche : dia, Textura(fondo.gameObject));
        // Setting hora to 12 makes the background scroll, so its x offset should be -0.2 times its
        // counter to four decimals, and the strip's y offset should be -1 (nuevoX) times its
        // counter.
        fondo.hora = 12;
        Host.Run(1);
        Assert.Equal(-0.2f * fondo.counter, fondo.GetComponent<Renderer>().material.mainTextureOffset.x, 4);
        Assert.Equal(-1 * cinta.counter, cinta.GetComponent<Renderer>().material.mainTextureOffset.y, 4);
        // At hour 22 the offset should freeze at the offsetX value read before the next second
        // runs.
        fondo.hora = 22;
        float quieto = fondo.offsetX;
        Host.Run(1);
        Assert.Equal(quieto, fondo.GetComponent<Renderer>().material.mainTextureOffset.x);
    }

    [Fact]
    public void BolaMenu_EsperaYDespuesBotaComoUnaBola()
    {
        var bola = Figura<BolaMenu>("BolaMenu");
        (bola.tiempo, bola.x, bola.y, bola.altura) = (1, 2, 5, 1);
        // Before the one-second wait ends, the ball is still at height 0; by 1.1 s it is moving
        // upward faster than 3.
        Host.Run(0.9f);
        Assert.Equal(0, bola.transform.position.y, 3);
        Host.Run(0.2f);
        Assert.True(bola.GetComponent<Rigidbody2D>().velocity.y > 3);
        // A collision with normal (-1, 0) and no other object should make the x velocity -2, the
        // negative of x.
        Chocar(bola, null, -1, 0);
        Assert.Equal(-2, bola.GetComponent<Rigidbody2D>().velocity.x);
        bola.transform.position = new Vector3(0, 0, 0);
        // From the ground with normal (0, 1), the bounce speed should be sqrt(2·9.81) ≈ 4.43,
        // which is the speed needed to rise to altura 1 under gravity 9.81.
        Chocar(bola, null, 0, 1);
        Assert.Equal(Mathf.Sqrt(2 * 9.81f), bola.GetComponent<Rigidbody2D>().velocity.y, 3);
    }

    [Fact]
    public void Sonidos_CadaEfectoSuenaConSuClip()
    {
        var sonidos = Escena.Sonidos();
        // DeclaredOnly limits the list to public instance methods declared on Sonidos, excluding
        // inherited ones; each is invoked with no arguments.
        var efectos = typeof(Sonidos).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        foreach (var efecto in efectos)
            efecto.Invoke(sonidos, null);
        // Output lines are trimmed and lower-cased, then compared in order with "sound: " plus
        // each method name as it is declared.
        Assert.Equal(efectos.Select(e => "sound: " + e.Name), Salida.ToString().Trim().Split('\n').Select(l => l.Trim().ToLower()));
    }

    [Fact]
    public void Anuncio_SeCargaCadaCincoSegundosSeMuestraAlMorirYSigueEntreEscenas()
    {
        PlayerPrefs.SetInt("Vidas", 3);
        // The level runs for 4.9 s with no interstitial loaded; 0.3 s later, at 5.2 s, one has
        // been loaded.
        var player = Nivel(4.9f);
        Assert.Null(GoogleMobileAdsDemoScript.interstitial);
        Segundos(0.3f);
        Assert.NotNull(GoogleMobileAdsDemoScript.interstitial);
        // Picks a seed whose draw from 0–14 is at most 2, so the death should show the ad and
        // clear the interstitial.
        Sorteo(15, n => n <= 2);
        player.StartCoroutine(player.Morir());
        Assert.Contains("ad: ca-app-pub-3940256099942544/1033173712", Salida.ToString());
        Assert.Null(GoogleMobileAdsDemoScript.interstitial);
        // After the Menu scene loads and 5.2 s pass, the "Anuncio" object still exists and a new
        // interstitial has been loaded.
        Application.LoadLevel("Menu");
        Segundos(5.2f);
        Assert.NotNull(GameObject.Find("Anuncio"));
        Assert.NotNull(GoogleMobileAdsDemoScript.interstitial);
    }

    [Fact]
    public void Video_SinVidasNiContinuesSeCargaUnVideoYVerloDaUnaVida()
    {
        var anuncio = Escena.Crear("Anuncio", 0, 0, 1, 1);
        anuncio.AddComponent<Anuncio>();
        anuncio.AddComponent<GoogleMobileAdsDemoScript>();
        var boton = Boton<AnuncioShow>("Video");
        boton.Desactivar = Escena.Crear("Panel", 0, 0, 1, 1);
        // 5.1 s gives the ad object time to load before the video button is touched.
        Host.Run(5.1f);
        Assert.NotNull(GoogleMobileAdsDemoScript.interstitial);
        Tocar(boton);
        Assert.Contains("ad: ca-app-pub-3940256099942544/8691691433", Salida.ToString());
        // Watching the video should leave one life, no "VideoVisto" key and the panel turned off.
        Assert.Equal((1, false, false), (PlayerPrefs.GetInt("Vidas"), PlayerPrefs.HasKey("VideoVisto"), boton.Desactivar.activeInHierarchy));
    }
}
