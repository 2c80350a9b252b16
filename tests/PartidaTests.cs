// Jugar un nivel, en la escena que monta el ejemplo.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays through the level scene from the Nivel helper: the start countdown, walking with keys or
/// touches, the ladder, and firing with k. It also follows each kind of shot, N, P and T2, through
/// its flight, its hits on balls, fish and crates, and the ceiling. Keys and touches go through
/// Host, time advances with Segundos or Escena.Fotograma, and Player.Contador serves as the shared
/// count of shots available.
/// </summary>
public class PartidaTests : Prueba
{
    [Fact]
    public void Inicio_RetieneAlJugadorCuentaAtrasYArrancaLasBolas()
    {
        var player = Nivel(0);
        player.Oscuridad = true;
        var cuenta = GameObject.Find("CuentaAtras").GetComponent<CuentaAtras>();
        var bola = PrimeraBola().GetComponent<Rigidbody2D>();
        // During the countdown, 0.5 s in, the player's collider is off and a drag of 1000000 holds
        // it still. Oscuridad shows Sombra and saves its key, layers 11/8 and 9/9 ignore each
        // other, and the three is shown.
        Segundos(0.5f);
        Assert.False(player.GetComponent<Collider2D>().enabled);
        Assert.Equal(1000000, player.GetComponent<Rigidbody2D>().drag);
        Assert.True(player.Sombra.activeInHierarchy && PlayerPrefs.HasKey("Oscuridad"));
        Assert.True(Physics2D.GetIgnoreLayerCollision(11, 8) && Physics2D.GetIgnoreLayerCollision(9, 9));
        Assert.True(cuenta.tres.activeInHierarchy);
        var colores = new[] { Color.white, Color.blue, Color.green, Color.magenta, Color.red, Color.yellow };
        // The Color preference, from 1 to 6, picks the Fondo colour from this list: 3 gives green,
        // for example.
        Assert.Equal(colores[PlayerPrefs.GetInt("Color") - 1], GameObject.Find("Fondo").GetComponent<SpriteRenderer>().color);
        // At 1.5 s the two is shown instead of the three, and the ball has not started yet.
        Segundos(1);
        Assert.True(cuenta.dos.activeInHierarchy && !cuenta.tres.activeInHierarchy);
        Assert.Equal(0, bola.velocity.x);
        // By 4.2 s the player is released, layers 8 and 9 collide, CuentaAtras is destroyed and
        // the ball moves at -2.
        Segundos(2.7f);
        Assert.True(player.GetComponent<Collider2D>().enabled);
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().drag);
        Assert.False(Physics2D.GetIgnoreLayerCollision(8, 9));
        Assert.Null(GameObject.Find("CuentaAtras"));
        Assert.Equal(-2, bola.velocity.x);
    }

    [Fact]
    public void Caminar_ConTeclasOConToquesYSinToqueSeDetiene()
    {
        var player = Nivel();
        var cuerpo = player.GetComponent<Rigidbody2D>();
        float x = player.transform.position.x;
        Host.SetKey("d", true);
        Segundos(0.2f);
        // Holding d must walk right at 5. In 0.2 s that is at most 1 unit, so the 0.8 margin
        // leaves room for the first frames.
        Assert.Equal(5, cuerpo.velocity.x);
        Assert.True(player.transform.position.x > x + 0.8f);
        Assert.Contains(player.GetComponent<SpriteRenderer>().sprite, new[] { player.D1, player.D2, player.D3 });
        Host.SetKey("d", false);
        // With PC false, input comes from touches: one at (50, 50), near the left edge, must walk
        // left at -5.
        player.PC = false;
        Host.SetTouches(new Touch { position = new Vector2(50, 50), phase = TouchPhase.Stationary });
        Segundos(0.2f);
        Assert.Equal(-5, cuerpo.velocity.x);
        Assert.Contains(player.GetComponent<SpriteRenderer>().sprite, new[] { player.I1, player.I2, player.I3 });
        // With no touch the player must stop and show a standing sprite, C1 or C2.
        Host.SetTouches();
        Segundos(0.2f);
        Assert.Equal(0, cuerpo.velocity.x);
        Assert.Contains(player.GetComponent<SpriteRenderer>().sprite, new[] { player.C1, player.C2 });
    }

    [Fact]
    public void Escalera_SubeSinGravedadConPasosYAlSalirRecuperaLaGravedad()
    {
        var player = Nivel();
        var escalera = Escena.Crear("Escalera", -3, 0, 1, 8, "escalera").AddComponent<Collider2D>();
        // The ladder trigger is sent by hand. Holding w must turn gravity off and climb more than
        // 1 unit in 0.5 s with step sprites and the Paso sound.
        player.SendMessage("OnTriggerEnter2D", escalera);
        float y = player.transform.position.y;
        Host.SetKey("w", true);
        Segundos(0.5f);
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(player.transform.position.y > y + 1);
        Assert.Contains(player.GetComponent<SpriteRenderer>().sprite, new[] { player.E1, player.E2 });
        Assert.Contains("sound: Paso", Salida.ToString());
        // Leaving must restore gravity 3 and clear Activo.
        player.SendMessage("OnTriggerExit2D", escalera);
        Assert.Equal(3, player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.False(player.Activo);
    }

    [Fact]
    public void Disparar_AlSoltarKSaleElDisparoBajoElJugadorYGastaMunicion()
    {
        var player = Nivel();
        // Releasing k must fire an N shot at the player's x, 0.62 below it, and use up the one
        // shot available.
        Soltar("k");
        var disparo = GameObject.Find("N(Clone)");
        Assert.Equal(player.transform.position.x, disparo.transform.position.x);
        Assert.Equal(player.transform.position.y - 0.62f, disparo.transform.position.y, 1);
        Assert.Contains("sound: Disparo", Salida.ToString());
        Assert.Equal(0, Player.Contador);
    }

    [Fact]
    public void Disparar_NoAntesDeUnCuartoDeSegundoNiSinMunicionNiSubiendoNiConDemasiadosDisparos()
    {
        var player = Nivel();
        // A second release within a quarter second must do nothing, even with a shot available.
        Soltar("k");
        Player.Contador = 1;
        Soltar("k");
        Assert.Equal(1, Player.Contador);
        Segundos(0.3f);
        // After 0.3 s, with Contador 0 no shot appears. With 1, exactly one shot flies and uses it
        // up.
        Player.Contador = 0;
        Soltar("k");
        Player.Contador = 1;
        Soltar("k");
        Assert.Single(GameObject.FindGameObjectsWithTag("municion"));
        Assert.Equal(0, Player.Contador);
        Segundos(1.5f);
        (Player.Contador, player.Activo) = (1, true);
        player.transform.position = new Vector3(-3, -1, 0);
        Soltar("k");
        Assert.Empty(GameObject.FindGameObjectsWithTag("municion"));
    }

    [Fact]
    public void Disparo_SubeYPasadoOchoSeVaYDevuelveLaMunicion()
    {
        Nivel();
        // A shot at y 7 must rise at 10, so within 0.2 s it passes y 8 (7 + 10·0.2 = 9), is
        // removed and returns the shot: Contador 0 → 1.
        var disparo = Cargar("N", 12, 7);
        Player.Contador = 0;
        Escena.Fotograma();
        Assert.Equal(10, disparo.GetComponent<Rigidbody2D>().velocity.y);
        Segundos(0.2f);
        Assert.Null(GameObject.Find("N(Clone)"));
        Assert.Equal(1, Player.Contador);
    }

    [Fact]
    public void Disparo_QueAlcanzaLaBolaLaPartaEnDosMenoresYSumaCinco()
    {
        var player = Nivel();
        // A ball 0.6 to the player's right is hit by the rising shot within 0.5 s and splits into
        // two s balls. This adds 5 to the score, removes the shot and returns it to Contador.
        PrimeraBola().transform.position = new Vector3(player.transform.position.x + 0.6f, 0, 1);
        Soltar("k");
        Segundos(0.5f);
        var bolas = GameObject.FindGameObjectsWithTag("bola");
        Assert.Equal(new[] { "s(Clone)", "s(Clone)" }, bolas.Select(b => b.name));
        Assert.Equal(5, PlayerPrefs.GetInt("Score"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("municion"));
        Assert.Equal(1, Player.Contador);
    }

    [Fact]
    public void Disparo_GolpeaPezYCajaConSusPuntosYLaCuerdaAlcanzaLaBolaDeAbajo()
    {
        Nivel();
        var pez = Escena.Fisico(Escena.Crear("Pez", 5, 0, 1, 1, "pez")).AddComponent<Pez>().gameObject;
        var caja = Escena.Crear("Caja", 6, 0, 1, 1, "objeto");
        caja.AddComponent<Collider2D>();
        caja.AddComponent<SpriteRenderer>();
        caja.AddComponent<Contenedor>();
        // Shots placed on the fish and on the crate must bring the score to 6 within two frames
        // and remove the crate.
        Cargar("N", 5, 0);
        Cargar("N", 6, 0);
        Escena.Fotograma();
        Escena.Fotograma();
        Assert.Equal(6, PlayerPrefs.GetInt("Score"));
        Assert.Null(GameObject.Find("Caja"));
        // A shot at (-6, 3) must still reach the ball below it at (-6, -2), adding 5 (to 11) and
        // splitting it in two.
        PrimeraBola().transform.position = new Vector3(-6, -2, 1);
        Cargar("N", -6, 3);
        Escena.Fotograma();
        Escena.Fotograma();
        Assert.Equal(11, PlayerPrefs.GetInt("Score"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("bola").Length);
    }

    [Fact]
    public void Disparo_EnElTechoElNormalSeVaYElGanchoSeQuedaTresSegundosCambiandoDeColor()
    {
        Nivel();
        Player.Contador = 0;
        var techo = GameObject.Find("Techo");
        // The N shot must vanish on reaching Techo and return its shot to Contador. The P shot
        // starts blue.
        var (normal, gancho) = (Cargar("N", -5, 4), Cargar("P", -6, 4.8f));
        Escena.Fotograma();
        Chocar(normal.GetComponent<DisparoPang>(), techo);
        Escena.Fotograma();
        Assert.Null(GameObject.Find("N(Clone)"));
        Assert.Equal(1, Player.Contador);
        Assert.Equal(Color.blue, gancho.GetComponent<SpriteRenderer>().color);
        // A P shot stuck to Techo must stay at y 4.8 and change colour: orange at 2 s, red by 2.7
        // s, gone by 3.1 s.
        Chocar(gancho.GetComponent<DisparoPang>(), techo);
        Segundos(2);
        Assert.Equal(new Color(1, 0.5f, 0, 1), gancho.GetComponent<SpriteRenderer>().color);
        Assert.Equal(4.8f, gancho.transform.position.y, 2);
        Segundos(0.7f);
        Assert.Equal(Color.red, gancho.GetComponent<SpriteRenderer>().color);
        Segundos(0.4f);
        Assert.Null(GameObject.Find("P(Clone)"));
        // A T2 shot must move sideways, to the left at 3.
        var lado = Cargar("T2", 0, -3);
        Escena.Fotograma();
        Assert.Equal(-3, lado.GetComponent<Rigidbody2D>().velocity.x);
    }
}
