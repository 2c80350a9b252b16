// Bolas, objetos, congelar, morir, reloj, ganar y marcador.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks balls, pickups, freezing, dying, the clock, winning and the score display on a level that
/// Nivel builds. Each test advances time with Segundos, Host.Step or Escena.Fotograma, and sends
/// collisions and Golpe by hand. It then asserts on PlayerPrefs, static flags such as Bola.detener
/// and Congelar.tiempo, layer collisions, shown signs and the "sound: " lines written to Salida.
/// </summary>
public class NivelTests : Prueba
{
    /// <summary>
    /// Counts balls tagged bola by clone name, such as s(Clone) for the smallest.
    /// </summary>
    private static int Contar(string nombre) => GameObject.FindGameObjectsWithTag("bola").Count(b => b.name == nombre);

    [Fact]
    public void Bola_GolpeadaDaDosDelTamanoSiguienteConSuColorYSusMejoras()
    {
        Escena.Sonidos();
        Sorteo(101, n => n > 4);
        // An l ball at (0, 1) hit by Golpe must split, before any step, into two m clones at x
        // -0.3 and 0.3.
        var bola = Cargar("Bolas/l", 0, 1).GetComponent<Bola>();
        (bola.GetComponent<SpriteRenderer>().color, bola.MasRebote, bola.MasVelocidad) = (Color.red, true, true);
        bola.SendMessage("Golpe");
        var hijas = GameObject.FindGameObjectsWithTag("bola").Select(b => b.GetComponent<Bola>()).Where(b => b != bola).OrderBy(b => b.transform.position.x).ToArray();
        Assert.Equal(new[] { "m(Clone)", "m(Clone)" }, hijas.Select(b => b.name));
        Assert.Equal(new[] { -0.3f, 0.3f }, hijas.Select(b => b.transform.position.x));
        // One step later the parent must be gone, leaving only the two halves.
        Host.Step();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("bola").Length);
        // The halves must move apart at x velocity -3 and 3, keep the parent's red colour and have
        // altura 1.5.
        Assert.Equal(new[] { -3f, 3f }, hijas.Select(b => b.GetComponent<Rigidbody2D>().velocity.x));
        Assert.All(hijas, b => Assert.Equal((Color.red, 1.5f), (b.GetComponent<SpriteRenderer>().color, b.altura)));
        Assert.Contains("sound: Bola", Salida.ToString());
    }

    [Fact]
    public void Bola_LaMasPequenaSoloSeVaYAVecesSueltaUnObjeto()
    {
        Escena.Sonidos();
        Sorteo(101, n => n == 2);
        // The smallest ball, hit at (4, 1), must leave an O.Vida item at that spot, and after a
        // step no ball remains.
        Cargar("Bolas/s", 4, 1).SendMessage("Golpe");
        Assert.Equal(new Vector3(4, 1, 0), GameObject.Find("O.Vida(Clone)").transform.position);
        Host.Step();
        Assert.Empty(GameObject.FindGameObjectsWithTag("bola"));
    }

    [Fact]
    public void Bola_RebotaEnParedSueloYTechoYSeLiberaSiSeAtasca()
    {
        var bola = Cargar("Bolas/m", 0, -3).GetComponent<Bola>();
        var cuerpo = bola.GetComponent<Rigidbody2D>();
        Host.Step();
        // An m ball must start moving left at 2. The contact given (1, 0) must turn this to +2.
        Assert.Equal(-2, cuerpo.velocity.x);
        Chocar(bola, null, 1, 0);
        Assert.Equal(2, cuerpo.velocity.x);
        Chocar(bola, null, 0, 1);
        // The contact given (0, 1) must set the upward speed that lifts the ball to y 0 under
        // gravity 9.81: sqrt(2·9.81·h) with h = -y, so at y -3 about 7.67. The contact given (0,
        // -1) reverses it.
        float subida = Mathf.Sqrt(2 * -bola.transform.position.y * 9.81f);
        Assert.Equal(subida, cuerpo.velocity.y, 3);
        Chocar(bola, null, 0, -1);
        Assert.Equal(-subida, cuerpo.velocity.y, 3);
        (cuerpo.velocity, cuerpo.gravityScale) = (new Vector2(0, 0), 0);
        Host.Step();
        Chocar(bola, null, 0, 1);
        Assert.Equal(2, cuerpo.velocity.x);
        // Left with zero velocity, the ball must be moving at 2 again within 2.2 s.
        cuerpo.velocity = new Vector2(0, 0);
        Host.Run(2.2f);
        Assert.Equal(2, cuerpo.velocity.x);
        // At x 21 the ball must be destroyed within one step.
        bola.transform.position = new Vector3(21, 0, 0);
        Host.Step();
        Assert.Null(GameObject.Find("m(Clone)"));
    }

    [Fact]
    public void Objetos_CambianArmaYDanTiempoVidaPuntosEscudoYBomba()
    {
        PlayerPrefs.SetInt("Vidas", 4);
        var player = Nivel();
        // Each pickup collides an O.<clase> item at (-8, 3) with the player, then runs one frame
        // so its effect shows.
        void Coger(string clase)
        {
            Chocar(player, Cargar("O." + clase, -8, 3));
            Escena.Fotograma();
        }
        Coger("Doble");
        // Doble must set the shot counter to 2 and switch the shown weapon from normal to double.
        Assert.Equal(2, Player.Contador);
        Assert.True(player.EquipadoDoble.activeInHierarchy && !player.EquipadoNormal.activeInHierarchy);
        Coger("Tiempo");
        // Tiempo must start Congelar with close to 3 s left.
        Assert.True(Congelar.Activo && Congelar.tiempo > 2.9f);
        Coger("Vida");
        // Two Vida pickups starting from 4 lives must end at 5.
        Coger("Vida");
        Assert.Equal(5, PlayerPrefs.GetInt("Vidas"));
        Coger("Puntos");
        // Puntos must add 50 to the score and spawn a CogerPuntos clone.
        Assert.Equal(50, PlayerPrefs.GetInt("Score"));
        Assert.NotNull(GameObject.Find("CogerPuntos(Clone)"));
        Coger("Escudo");
        Assert.True(player.Escudo && GameObject.Find("Escudo").GetComponent<Renderer>().enabled);
        // Bomba must split the level's m ball into two s balls within 0.6 s.
        Coger("Bomba");
        Segundos(0.6f);
        Assert.Equal(2, Contar("s(Clone)"));
        // A second m ball, after 0.45 s and five FixedUpdate calls sent by hand, must also split,
        // giving four s balls.
        var otra = Cargar("Bolas/m", 8, 3);
        Segundos(0.45f);
        for (int paso = 0; paso < 5; paso++)
            otra.SendMessage("FixedUpdate");
        Escena.Fotograma();
        Assert.Equal(4, Contar("s(Clone)"));
        // Apart from Bola, the sounds must come in this exact order, one per pickup.
        Assert.Equal(new[] { "Arma", "Objeto", "Vida", "Vida", "Puntos", "Escudo", "Objeto" },
            Salida.ToString().Split('\n').Where(l => l.StartsWith("sound: ")).Select(l => l.Trim().Substring(7)).Where(s => s != "Bola"));
    }

    [Fact]
    public void Congelar_ParaLasBolasMientrasQuedaTiempoYDespuesSiguen()
    {
        Nivel();
        var congelar = GameObject.Find("Congelar");
        var cuerpo = PrimeraBola().GetComponent<Rigidbody2D>();
        // Sonido starts freezing, and 3 is added to the static tiempo, so after 1 s Falta must
        // read 2.0s.
        congelar.GetComponent<Congelar>().Sonido();
        Congelar.tiempo += 3;
        Segundos(1);
        Assert.Equal("2.0s", GameObject.Find("Falta").GetComponent<GUIText>().text);
        // While frozen, the Congelar object sits at y 0, the ball is stopped, its sound plays and
        // layers 8 and 9 ignore each other.
        Assert.Equal(0, congelar.transform.position.y);
        Assert.Equal((0f, 0f), (cuerpo.velocity.x, cuerpo.velocity.y));
        Assert.True(congelar.GetComponent<AudioSource>().isPlaying && Physics2D.GetIgnoreLayerCollision(8, 9));
        // After the time runs out, the sound stops, layers 8 and 9 collide again, the object moves
        // to y 12 and the ball resumes at -2.
        Segundos(2.1f);
        Assert.False(congelar.GetComponent<AudioSource>().isPlaying || Physics2D.GetIgnoreLayerCollision(8, 9));
        Assert.Equal(12, congelar.transform.position.y);
        Assert.Equal(-2, cuerpo.velocity.x);
    }

    [Fact]
    public void Morir_PierdeUnaVidaParaLasBolasYMuestraLosCarteles()
    {
        PlayerPrefs.SetInt("Vidas", 3);
        var player = Nivel();
        // Touching a ball with 3 lives must play Muerte, leave 2 lives, stop the balls through
        // Bola.detener, flash and hide the player.
        Chocar(player, PrimeraBola());
        Segundos(0.1f);
        Assert.Contains("sound: Muerte", Salida.ToString());
        Assert.Equal(2, PlayerPrefs.GetInt("Vidas"));
        Assert.True(Bola.detener && GameObject.Find("Muerte(Clone)") != null && player.Flash.activeInHierarchy && !player.Gui.activeInHierarchy);
        Assert.False(player.GetComponent<Renderer>().enabled);
        // 2.1 s later the losing signs show with lives left, lighting Vida6 and Vida7 but not
        // Vida9.
        Segundos(2.1f);
        Assert.True(player.CartelPerder.activeInHierarchy && player.CartelVidas.activeInHierarchy && !player.CartelContinue.activeInHierarchy);
        Assert.True(player.Vida6.GetComponent<GUITexture>().enabled && player.Vida7.GetComponent<GUITexture>().enabled);
        Assert.False(player.Vida9.GetComponent<GUITexture>().enabled);
    }

    [Fact]
    public void Morir_ConEscudoSoloLoRompeYSinVidasPideContinue()
    {
        PlayerPrefs.SetInt("Vidas", 1);
        var player = Nivel();
        // The shield must take the hit with the Golpe sound. 1.5 s later it is gone, there is no
        // game over and layers 8 and 9 collide again.
        player.Escudo = true;
        Chocar(player, PrimeraBola());
        Segundos(1.5f);
        Assert.Contains("sound: Golpe", Salida.ToString());
        Assert.False(player.Escudo || player.GameOver || Physics2D.GetIgnoreLayerCollision(8, 9));
        // A second hit with the last life must leave 0 lives and show CartelContinue instead of
        // CartelVidas.
        Chocar(player, PrimeraBola());
        Segundos(2.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("Vidas"));
        Assert.True(player.CartelContinue.activeInHierarchy && !player.CartelVidas.activeInHierarchy);
    }

    [Fact]
    public void Reloj_CuentaAtrasEnMinutosYSegundosYAlLlegarACeroMuere()
    {
        PlayerPrefs.SetInt("Vidas", 3);
        var player = Nivel(0);
        // The clock shows minutes and seconds, and 4.5 s after being set to 65 it must read 01:04.
        player.Tiempo = 65;
        Segundos(4.5f);
        Assert.Equal("01:04", player.Cronometro.GetComponent<GUIText>().text);
        // With 0.1 s left, within 0.3 s it must log Tiempo Terminado, set GameOver and take a life
        // (3 → 2).
        player.Tiempo = 0.1f;
        Segundos(0.3f);
        Assert.Contains("Tiempo Terminado", Salida.ToString());
        Assert.True(player.GameOver);
        Assert.Equal(2, PlayerPrefs.GetInt("Vidas"));
    }

    [Fact]
    public void Ganar_SinBolasAbreElSiguienteNivelYDaEstrellasPorElTiempo()
    {
        var player = Nivel();
        // Removing the only ball with 50 s left must play Victoria at once and raise Nivel from 3
        // to 4. After 4 s all three stars 3-1 to 3-3 are saved and shown.
        player.Tiempo = 50;
        UnityEngine.Object.Destroy(PrimeraBola());
        Segundos(0.1f);
        Assert.Contains("sound: Victoria", Salida.ToString());
        Assert.Equal(4, PlayerPrefs.GetInt("Nivel"));
        Segundos(4);
        Assert.True(player.CartelGanar.activeInHierarchy && GameObject.Find("Estrella3(Clone)") != null);
        Assert.True(PlayerPrefs.HasKey("3-1") && PlayerPrefs.HasKey("3-2") && PlayerPrefs.HasKey("3-3"));
    }

    [Fact]
    public void Ganar_ConPocoTiempoUnaEstrellaYNoBajaElNivelAlcanzado()
    {
        // A reached Nivel of 9 must not fall back to 4. With 20 s left, only the first star, 3-1,
        // is earned.
        PlayerPrefs.SetInt("Nivel", 9);
        var player = Nivel();
        player.Tiempo = 20;
        UnityEngine.Object.Destroy(PrimeraBola());
        Segundos(4);
        Assert.Equal(9, PlayerPrefs.GetInt("Nivel"));
        Assert.True(PlayerPrefs.HasKey("3-1") && !PlayerPrefs.HasKey("3-2"));
        Assert.Null(GameObject.Find("Estrella2(Clone)"));
    }

    [Fact]
    public void Marcador_MuestraPuntosVidasYArma()
    {
        PlayerPrefs.SetInt("Vidas", 2);
        PlayerPrefs.SetInt("Score", 42);
        var player = Nivel(0.1f);
        // Score 42 is shown as text. Two lives light Vida1 and Vida2 only, and the normal weapon
        // is the one shown.
        Assert.Equal("42", GameObject.Find("Score").GetComponent<GUIText>().text);
        Assert.Equal(new[] { true, true, false, false, false }, Enumerable.Range(1, 5).Select(n => GameObject.Find("Vida" + n).GetComponent<GUITexture>().enabled));
        Assert.True(player.EquipadoNormal.activeInHierarchy && !player.EquipadoNinja.activeInHierarchy);
    }
}
