// La parte del anfitrión (el motor de Unity, que no está aquí): monta la escena de un nivel como la
// montaría su fichero de escena, registra los prefabs que usa y entrega los contactos entre cajas.
// La usan el arranque (Program.cs) y las pruebas, para unir los scripts de la misma forma.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shared state is the registry that Preparar fills in Host and the tocando set kept between
/// Contactos calls; Preparar must run before any level loads.
/// </summary>
public static class Escena
{
    public const int CapaPlayer = 8, CapaBola = 9, CapaPez = 10, CapaDisparo = 11, CapaObjeto = 12;

    /// <summary>
    /// Scenes are registered in this order, so Application.LoadLevel with an index picks from here
    /// (1 gives "1"). Only names that parse as integers build Nivel; the others load an empty
    /// scene.
    /// </summary>
    public static readonly string[] Escenas = { "Intro", "1", "2", "3", "Menu", "Mapa" };

    public static readonly string[] Objetos = { "Normal", "Doble", "Triple", "Palanca", "Suriken", "Tiempo", "Bomba", "Vida", "Puntos", "Escudo" };

    /// <summary>
    /// These are pairs of tags (a, b), and only a receives OnCollisionEnter2D. A ball touching the
    /// Player reaches the Player through ("Player", "bola") and never reaches the ball.
    /// </summary>
    private static readonly (string, string)[] Choques =
    {
        ("municion", "bola"), ("municion", "pez"), ("municion", "objeto"), ("municion", "decorado"),
        ("bola", "decorado"), ("bola", "suelo"), ("objeto", "suelo"), ("Player", "suelo"), ("Player", "decorado"), ("Player", "bola"), ("Player", "objeto")
    };

    /// <summary>
    /// Holds the pairs that overlapped in the last Contactos pass; a pair gets its message only on
    /// the pass where it first appears.
    /// </summary>
    private static HashSet<(GameObject, GameObject)> tocando = new HashSet<(GameObject, GameObject)>();

    public static void Preparar()
    {
        // Clears objects, prefabs, scenes and PlayerPrefs, so any saved value must be set after
        // Preparar.
        Host.Reset();
        tocando.Clear();
        foreach (var nombre in Escenas)
            Host.RegisterScene(nombre, int.TryParse(nombre, out _) ? Nivel : null);
        foreach (var clase in Objetos)
            Prefab("O." + clase, Fisico(Crear("O." + clase, 0, 0, 0.5f, 0.5f, "objeto", CapaObjeto)).AddComponent<Objeto>().gameObject);
        // Must follow the loop above: Resources.Load gives the registered "O." prefabs only once
        // they exist, and an empty placeholder otherwise.
        var caidos = new[] { "Doble", "Tiempo", "Vida", "Puntos", "Escudo" }.Select(o => (GameObject)Resources.Load("O." + o, typeof(GameObject))).ToArray();
        foreach (var (tamano, escala, altura) in new[] { ("xxl", 2.4f, 3f), ("xl", 1.8f, 2f), ("l", 1.2f, 1f), ("m", 0.8f, 0f), ("s", 0.4f, -1f) })
            foreach (var nombre in new[] { tamano, "h" + tamano })
            {
                var bola = Fisico(Crear(nombre, 0, 0, escala, escala, "bola", CapaBola)).AddComponent<Bola>();
                // Sets Bola's public bool field that has the prefab's own name, e.g. hxl; a name
                // with no such field makes GetField return null and this line throw.
                typeof(Bola).GetField(nombre).SetValue(bola, true);
                bola.Hexa = nombre.StartsWith("h");
                bola.x = 2;
                bola.y = 4;
                bola.altura = altura;
                bola.Objetos = caidos;
                Prefab("Bolas/" + nombre, bola.gameObject);
            }
        Disparo("N", 10, true);
        Disparo("D", 10, true);
        Disparo("P", 10, true).Palanca = true;
        Disparo("SS", 12, false);
        Disparo("T1", 10, false);
        Disparo("T2", 10, false).izq = true;
        Disparo("T3", 10, false).der = true;
    }

    /// <summary>
    /// Host.Load calls this after every object not kept by DontDestroyOnLoad is gone, so the whole
    /// level is built from scratch on each load.
    /// </summary>
    public static void Nivel()
    {
        // The floor is centred at y -4.5 with height 1, so its top edge is at -4; the walls at x
        // ±9.5 leave their inner faces at ±9.
        Crear("Suelo", 0, -4.5f, 20, 1, "suelo").AddComponent<Collider2D>();
        foreach (var (nombre, x, y, ancho, alto) in new[] { ("Techo", 0f, 5.5f, 20f, 1f), ("ParedIzquierda", -9.5f, 0f, 1f, 12f), ("ParedDerecha", 9.5f, 0f, 1f, 12f) })
            Crear(nombre, x, y, ancho, alto, "decorado").AddComponent<Collider2D>();
        var fondo = Crear("Fondo", 0, 0, 20, 10);
        fondo.AddComponent<SpriteRenderer>();
        fondo.AddComponent<Decorado>().poner = true;
        var cuenta = Crear("CuentaAtras", 0.5f, 0.5f, 0.2f, 0.2f).AddComponent<CuentaAtras>();
        (cuenta.tres, cuenta.dos, cuenta.uno, cuenta.go) = (Apagado("Tres"), Apagado("Dos"), Apagado("Uno"), Apagado("Go"));
        Sonidos();
        var congelar = Crear("Congelar", 0, 12, 20, 10);
        congelar.AddComponent<Collider2D>();
        congelar.AddComponent<AudioSource>();
        congelar.AddComponent<Congelar>().falta = Texto("Falta");
        // Find sees only objects still in the scene, so an Anuncio kept from an earlier load is
        // not built again.
        if (GameObject.Find("Anuncio") == null)
        {
            var anuncio = Crear("Anuncio", 0, 0, 1, 1);
            anuncio.AddComponent<Anuncio>();
            anuncio.AddComponent<GoogleMobileAdsDemoScript>();
        }
        Texto("Score");
        Crear("Escudo", -3, -3.5f, 1.2f, 1.2f).AddComponent<SpriteRenderer>();
        for (int i = 1; i <= 5; i++)
            Crear("Vida" + i, 0.05f * i, 0.95f, 0.04f, 0.04f).AddComponent<GUITexture>();
        var player = Fisico(Crear("Player", -3, -3.5f, 1, 1, "Player", CapaPlayer)).AddComponent<Player>();
        (player.PC, player.velocidad, player.Tiempo, player.uno, player.dos, player.tres) = (true, 5, 60, 10, 30, 45);
        foreach (var campo in typeof(Player).GetFields().Where(c => c.FieldType == typeof(Sprite)))
            campo.SetValue(player, new Sprite { name = campo.Name });
        foreach (var campo in typeof(Player).GetFields().Where(c => c.FieldType == typeof(GameObject)))
        {
            // Fields named Cartel..., Flash and Sombra get inactive objects; the rest get active
            // ones.
            var objeto = campo.Name.StartsWith("Cartel") || campo.Name == "Flash" || campo.Name == "Sombra" ? Apagado(campo.Name) : Crear(campo.Name, 0.5f, 0.5f, 0.1f, 0.1f);
            if (campo.Name == "Cronometro")
                objeto.AddComponent<GUIText>();
            if (campo.Name.StartsWith("Vida"))
                objeto.AddComponent<GUITexture>().enabled = false;
            campo.SetValue(player, objeto);
        }
        // Clone puts the copy in the scene, unlike the prefab, so this ball runs and collides.
        var inicial = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Bolas/m", typeof(GameObject)));
        inicial.transform.position = new Vector3(2, 0, 1);
        inicial.GetComponent<Bola>().Inicial = true;
    }

    public static Sonidos Sonidos()
    {
        var sonidos = Crear("SONIDOS", 0, 0, 1, 1);
        sonidos.AddComponent<AudioSource>();
        var clips = sonidos.AddComponent<Sonidos>();
        foreach (var campo in typeof(Sonidos).GetFields().Where(c => c.FieldType == typeof(AudioClip)))
            campo.SetValue(clips, new AudioClip { name = campo.Name });
        return clips;
    }

    /// <summary>
    /// localScale doubles as the box size: Contactos and Raycast treat the object as position ±
    /// scale/2.
    /// </summary>
    public static GameObject Crear(string nombre, float x, float y, float ancho, float alto, string etiqueta = "Untagged", int capa = 0)
    {
        var objeto = new GameObject(nombre) { tag = etiqueta, layer = capa };
        objeto.transform.position = new Vector3(x, y, 0);
        objeto.transform.localScale = new Vector3(ancho, alto, 1);
        return objeto;
    }

    public static GameObject Fisico(GameObject objeto)
    {
        objeto.AddComponent<SpriteRenderer>();
        objeto.AddComponent<Collider2D>();
        objeto.AddComponent<Rigidbody2D>();
        return objeto;
    }

    public static GameObject Apagado(string nombre)
    {
        var objeto = Crear(nombre, 0.5f, 0.5f, 0.5f, 0.2f);
        objeto.SetActive(false);
        return objeto;
    }

    public static GameObject Texto(string nombre)
    {
        var objeto = Crear(nombre, 0.5f, 0.9f, 0.1f, 0.05f);
        objeto.AddComponent<GUIText>();
        return objeto;
    }

    public static GameObject Prefab(string ruta, GameObject objeto)
    {
        Host.RegisterPrefab(ruta, objeto);
        return objeto;
    }

    /// <summary>
    /// gravityScale 0 keeps the shot on a straight path; the mask (1&lt;&lt;9)|(1&lt;&lt;10) = 1536
    /// covers the CapaBola and CapaPez layers.
    /// </summary>
    private static DisparoPang Disparo(string nombre, int velocidad, bool cola)
    {
        var objeto = Fisico(Crear(nombre, 0, 0, 0.2f, 0.4f, "municion", CapaDisparo));
        objeto.GetComponent<Rigidbody2D>().gravityScale = 0;
        objeto.AddComponent<TrailRenderer>();
        var disparo = objeto.AddComponent<DisparoPang>();
        (disparo.velocidad, disparo.Cola, disparo.x, disparo.myLayerMask) = (velocidad, cola, 3, (1 << CapaBola) | (1 << CapaPez));
        Prefab(nombre, objeto);
        return disparo;
    }

    /// <summary>
    /// Contacts are checked after Step, so they see this frame's movement and skip objects
    /// destroyed at its end.
    /// </summary>
    public static void Fotograma()
    {
        Host.Step();
        Contactos();
    }

    /// <summary>
    /// Overlaps are tested as boxes. Take ball m (scale 0.8) at (2, -3.7) against the floor: dx is
    /// 2, dy is 0.8, ox is 8.4 and oy is 0.1. The normal is therefore (0, 1), the ball rises 0.1,
    /// and a fall speed of -3 becomes 0.
    /// </summary>
    public static void Contactos()
    {
        var ahora = new HashSet<(GameObject, GameObject)>();
        foreach (var (primero, segundo) in Choques)
            foreach (var a in GameObject.FindGameObjectsWithTag(primero))
                foreach (var b in GameObject.FindGameObjectsWithTag(segundo))
                {
                    var (ca, cb) = (a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>());
                    if (ca == null || cb == null || !ca.enabled || !cb.enabled || Physics2D.GetIgnoreLayerCollision(a.layer, b.layer))
                        continue;
                    Vector3 pa = a.transform.position, pb = b.transform.position, ta = a.transform.localScale, tb = b.transform.localScale;
                    float dx = pa.x - pb.x, dy = pa.y - pb.y;
                    float ox = (ta.x + tb.x) / 2 - Math.Abs(dx), oy = (ta.y + tb.y) / 2 - Math.Abs(dy);
                    if (ox <= 0 || oy <= 0)
                        continue;
                    // The axis with the smaller overlap gives the normal, which points from b
                    // toward a; when dx or dy is exactly 0 the normal is zero and there is no
                    // push.
                    var normal = ox < oy ? new Vector2(Math.Sign(dx), 0) : new Vector2(0, Math.Sign(dy));
                    ahora.Add((a, b));
                    if (!tocando.Contains((a, b)))
                        a.SendMessage("OnCollisionEnter2D", new Collision2D(b, normal));
                    var cuerpo = a.GetComponent<Rigidbody2D>();
                    // Only a body against a body-less object is pushed out; two bodies, such as
                    // the Player and a ball, only get the message.
                    if (cuerpo != null && b.GetComponent<Rigidbody2D>() == null)
                    {
                        a.transform.position = pa + (Vector3)(normal * Math.Min(ox, oy));
                        // This is the velocity along the normal: only motion into b (negative) is
                        // removed, and motion away is kept.
                        float contra = cuerpo.velocity.x * normal.x + cuerpo.velocity.y * normal.y;
                        if (contra < 0)
                            cuerpo.velocity = cuerpo.velocity + normal * -contra;
                    }
                }
        // Pairs that no longer overlap drop out here, so touching again later sends a new message.
        tocando = ahora;
    }
}
