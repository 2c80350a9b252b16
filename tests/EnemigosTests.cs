// Pausa, cajas, murciélago, peces y vida de los objetos.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the pause button (GuiBoton), Contenedor, Murcielago, Pez and Objeto one scene at a time.
/// Each test builds only the objects a script looks for with Escena, advances simulated time with
/// Host.Step or Host.Run, and sends trigger, collision or Golpe messages by hand. It then asserts
/// on velocities, sprites, positions, Time.timeScale and whether objects still exist.
/// </summary>
public class EnemigosTests : Prueba
{
    /// <summary>
    /// Builds cuantos distinct sprites named S0, S1 and so on, so an assertion can tell which one a
    /// script chose; zero gives an empty array.
    /// </summary>
    private static Sprite[] Sprites(int cuantos)
    {
        var sprites = new Sprite[cuantos];
        for (int i = 0; i < cuantos; i++)
            sprites[i] = new Sprite { name = "S" + i };
        return sprites;
    }

    [Fact]
    public void Pausa_ElBotonMuestraActivarOcultaDesactivarYParaElTiempo()
    {
        // The first touch must show Activar, hide Desactivar and set Time.timeScale to 0. With
        // exit set, the second touch must bring timeScale back to 1 and load Mapa.
        var boton = Boton<GuiBoton>("Pausa");
        (boton.Activar, boton.Desactivar) = (Escena.Apagado("Reanudar"), Escena.Crear("Pausar", 0, 0, 1, 1));
        Tocar(boton);
        Assert.True(boton.Activar.activeInHierarchy && !boton.Desactivar.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        boton.exit = true;
        Tocar(boton);
        Assert.Equal((1f, "Mapa"), (Time.timeScale, Application.loadedLevelName));
    }

    [Fact]
    public void Caja_GolpeadaSeVaYSueltaUnObjetoSalvoSiNoLlevaNada()
    {
        // Each crate sits at (2, 1), is tagged objeto and holds one item, the O.Escudo resource.
        Contenedor Caja(string nombre)
        {
            var caja = Escena.Crear(nombre, 2, 1, 1, 1, "objeto");
            caja.AddComponent<Collider2D>();
            caja.AddComponent<SpriteRenderer>();
            var contenedor = caja.AddComponent<Contenedor>();
            contenedor.Objetos = new[] { (GameObject)Resources.Load("O.Escudo", typeof(GameObject)) };
            return contenedor;
        }
        // Only Llena has Nada cleared. Only one O.Escudo clone is looked up afterwards, so Vacia,
        // which keeps its default, must drop nothing.
        Caja("Llena").Nada = false;
        Caja("Vacia");
        GameObject.Find("Llena").SendMessage("Golpe");
        GameObject.Find("Vacia").SendMessage("Golpe");
        // The dropped item appears exactly where the crate was, with z 0.
        Assert.Equal(new Vector3(2, 1, 0), GameObject.Find("O.Escudo(Clone)").transform.position);
        // One step later both crates must be gone, leaving the dropped item as the only object
        // tagged objeto.
        Host.Step();
        Assert.Single(GameObject.FindGameObjectsWithTag("objeto"));
    }

    [Fact]
    public void Murcielago_SeEmpujaHaciaElJugadorAleteaYRevientaLaBolaQueToca()
    {
        Escena.Sonidos();
        // The Player five units to its right is the target it must push toward.
        Escena.Crear("Player", 0, 0, 1, 1);
        var murcielago = Escena.Fisico(Escena.Crear("Murcielago", -5, 0, 1, 1)).AddComponent<Murcielago>();
        var s = Sprites(3);
        (murcielago.Speed, murcielago.distancia, murcielago.frame, murcielago.uno, murcielago.dos, murcielago.tocado) = (3, 1, 0.1f, s[0], s[1], s[2]);
        Host.Run(0.5f);
        // After 0.5 s it must be moving right, toward the Player, faster than 1.
        Assert.True(murcielago.GetComponent<Rigidbody2D>().velocity.x > 1);
        Assert.Contains(murcielago.GetComponent<SpriteRenderer>().sprite, new[] { s[0], s[1] });
        var bola = Cargar("Bolas/s", -4, 0);
        // The trigger is sent by hand with the ball's collider. One step later the ball must be
        // gone, the sprite must be tocado and Activo must be false.
        murcielago.SendMessage("OnTriggerEnter2D", bola.GetComponent<Collider2D>());
        Host.Step();
        Assert.Null(GameObject.Find("s(Clone)"));
        Assert.Equal(s[2], murcielago.GetComponent<SpriteRenderer>().sprite);
        Assert.False(murcielago.Activo);
    }

    [Fact]
    public void Pez_NadaRevientaBolasTrasUnSegundoRebotaYAlGolpearloExplota()
    {
        Escena.Sonidos();
        var pez = Escena.Fisico(Escena.Crear("Pez", 3, 0, 1, 1, "pez", Escena.CapaPez)).AddComponent<Pez>();
        var cuerpo = pez.GetComponent<Rigidbody2D>();
        var s = Sprites(4);
        (cuerpo.gravityScale, pez.x, pez.y, pez.D1, pez.D2, pez.I1, pez.I2) = (0, 2, 1, s[0], s[1], s[2], s[3]);
        Host.Step();
        Assert.Equal((2f, 1f), (cuerpo.velocity.x, cuerpo.velocity.y));
        Assert.Equal(s[0], pez.GetComponent<SpriteRenderer>().sprite);
        var bola = Cargar("Bolas/s", 4, 0);
        // A contact within its first second must leave the ball whole even after 1.1 s more. The
        // repeat contact after that second is checked later, when the ball must be gone.
        Chocar(pez, bola);
        Host.Run(1.1f);
        Assert.NotNull(GameObject.Find("s(Clone)"));
        Chocar(pez, bola);
        pez.transform.position = new Vector3(3, 0, 0);
        // Placed back at x 3 and hitting the wide Techo tagged decorado, it must rebound with x
        // velocity between -5.1 and -2.1 and y velocity between 3.1 and 7.1.
        Chocar(pez, Escena.Crear("Techo", 0, 5, 20, 1, "decorado"));
        Assert.InRange(cuerpo.velocity.x, -5.1f, -2.1f);
        Assert.InRange(cuerpo.velocity.y, 3.1f, 7.1f);
        // Golpe must make it explode: 0.8 s later the fish is gone and an Explosion clone exists.
        pez.SendMessage("Golpe");
        Host.Run(0.8f);
        Assert.Null(GameObject.Find("s(Clone)"));
        Assert.Null(GameObject.Find("Pez"));
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void Pez_SeParaEnLaZonaDeCongelarSigueAlSalirYSeVaLejos()
    {
        var pez = Escena.Fisico(Escena.Crear("Pez", 0, 0, 1, 1, "pez")).AddComponent<Pez>();
        var cuerpo = pez.GetComponent<Rigidbody2D>();
        (cuerpo.gravityScale, pez.x, pez.y) = (0, -3, 2);
        var zona = Escena.Crear("Congelar", 0, 0, 20, 10).AddComponent<Collider2D>();
        Host.Step();
        // Entering the Congelar zone must stop it completely by the next step.
        pez.SendMessage("OnTriggerEnter2D", zona);
        Host.Step();
        Assert.Equal((0f, 0f), (cuerpo.velocity.x, cuerpo.velocity.y));
        // Leaving must restore the stored (-3, 2) at once, with no step in between.
        pez.SendMessage("OnTriggerExit2D", zona);
        Assert.Equal((-3f, 2f), (cuerpo.velocity.x, cuerpo.velocity.y));
        // At x -21 it must be destroyed within one step.
        pez.transform.position = new Vector3(-21, 0, 0);
        Host.Step();
        Assert.Null(GameObject.Find("Pez"));
    }

    [Fact]
    public void Objeto_AlCaerParpadeaTrasTresSegundosYSeVaLosPuntosSubenYCambianDeSprite()
    {
        var objeto = Cargar("O.Vida");
        objeto.GetComponent<Rigidbody2D>().gravityScale = 0;
        Host.Step();
        // A collision with no other object starts the blinking. After 3.05 s the renderer must be
        // off, 0.1 s later on again, and within 0.8 s more the item must be gone.
        Chocar(objeto.GetComponent<Objeto>(), null);
        Host.Run(3.05f);
        Assert.False(objeto.GetComponent<Renderer>().enabled);
        Host.Run(0.1f);
        Assert.True(objeto.GetComponent<Renderer>().enabled);
        Host.Run(0.8f);
        Assert.Null(GameObject.Find("O.Vida(Clone)"));
        var puntos = Escena.Fisico(Escena.Crear("Puntos", 0, 0, 1, 1)).AddComponent<Objeto>();
        var sube = Escena.Fisico(Escena.Crear("Puntos2", 0, 0, 1, 1)).AddComponent<Objeto>();
        (puntos.Puntos, puntos.Objetos, sube.Puntos2, sube.GetComponent<Rigidbody2D>().gravityScale) = (true, Sprites(3), true, 0);
        Host.Step();
        Assert.Contains(puntos.GetComponent<SpriteRenderer>().sprite, puntos.Objetos);
        Assert.Equal(0.5f, sube.GetComponent<Rigidbody2D>().velocity.y);
        Host.Run(1.05f);
        Assert.Equal(0, sube.GetComponent<Rigidbody2D>().velocity.y);
        Host.Run(0.5f);
        Assert.Null(GameObject.Find("Puntos2"));
    }
}
