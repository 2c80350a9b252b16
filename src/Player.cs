/*
 * Drives a 2D player character. After Start the body stays frozen for four seconds, then Update
 * reads touch zones or keys to walk, climb and fire, counts the level timer down and refreshes the
 * HUD from PlayerPrefs. Collisions with tagged objects swap the weapon or add time, points, a
 * shield or a "Vidas" count, and an unshielded "bola" hit raises Muerte. Update turns Muerte, a
 * timer at zero or a scene with no "bola" objects left into one Morir or Ganar coroutine and sets
 * GameOver, which ends all later HUD and input work. Weapon state is five exclusive bools plus the
 * static Contador shot budget.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
    /// <summary>
    /// Read only in Update. When this is false and no finger is down, horizontal speed is zeroed,
    /// and on a ladder vertical speed is zeroed too. The later no-touch branch zeroes horizontal
    /// speed whatever this flag holds, so in practice the flag decides whether a climber's vertical
    /// drift is stopped.
    /// </summary>
    public bool PC;

    /// <summary>
    /// Star thresholds that Ganar compares against the seconds left in Tiempo. At least tres gives
    /// three stars, at least dos gives two and at least uno gives one. The branches only split the
    /// range cleanly when uno &lt;= dos &lt;= tres.
    /// </summary>
    public float tres;

    public float dos;

    public float uno;

    /// <summary>
    /// When set, Start activates Sombra and writes 0 under the "Oscuridad" key. When clear, Start
    /// deletes that key. Morir and Ganar deactivate Sombra again.
    /// </summary>
    public bool Oscuridad;

    public GameObject Sombra;

    /// <summary>
    /// Refilled on every running frame with all "bola"-tagged objects. An empty result sets
    /// Terminado, so Ganar starts on the next frame.
    /// </summary>
    public GameObject[] Enemigo;

    /// <summary>
    /// Refilled at each accepted shot attempt with the "municion"-tagged objects. Its length caps
    /// how many non-triple projectiles may exist at once.
    /// </summary>
    public GameObject[] Municion;

    public GameObject CartelPerder;

    public GameObject CartelGanar;

    /// <summary>
    /// Activated by both Morir and Ganar at the moment the player sprite is hidden.
    /// </summary>
    public GameObject Flash;

    public GameObject Cronometro;

    public float alcance;

    public bool Activado;

    /// <summary>
    /// Vida1 to Vida5 are found by name in Start. Update lights them as a row matching the stored
    /// "Vidas" count from 0 to 5.
    /// </summary>
    private GameObject Vida1;

    private GameObject Vida2;

    private GameObject Vida3;

    private GameObject Vida4;

    private GameObject Vida5;

    /// <summary>
    /// Second icon row, used only by Morir. It shows the new count plus one icon, then blinks the
    /// last icon out.
    /// </summary>
    public GameObject Vida6;

    public GameObject Vida7;

    public GameObject Vida8;

    public GameObject Vida9;

    public GameObject Vida10;

    /// <summary>
    /// Found by name in Start. Update writes the stored "Score" value into its GUIText on every
    /// running frame.
    /// </summary>
    private GameObject Score;

    /// <summary>
    /// The object named "Escudo". Its renderer is the visible shield: hidden in Start, shown on
    /// pickup and blinked off when the shield absorbs a hit.
    /// </summary>
    private GameObject Esc;

    public float frame;

    /// <summary>
    /// Scratch references to the most recently spawned prefabs. Each spawn overwrites them, so they
    /// only ever point at the latest instance.
    /// </summary>
    private GameObject clone;

    private GameObject clone2;

    private GameObject clone3;

    private GameObject estrella1;

    private GameObject estrella2;

    private GameObject estrella3;

    /// <summary>
    /// Resource name of the projectile prefab for the current non-triple weapon. It is set just
    /// before each shot and passed to Resources.Load.
    /// </summary>
    public string nombre;

    public float y;

    /// <summary>
    /// Mirror of the body's horizontal velocity, refreshed each frame while Tempo is set.
    /// </summary>
    public float Kmh;

    /// <summary>
    /// Horizontal speed applied by the left and right touch zones and by the a and d keys. It is
    /// negated for leftward movement.
    /// </summary>
    public float velocidad;

    /// <summary>
    /// True while the player is inside an "escalera" trigger. It enables climbing input and the
    /// E1/E2 sprite cycle, and it blocks firing above y = -1.75.
    /// </summary>
    public bool Activo;

    /// <summary>
    /// Request flags. Collisions, the timer and the enemy count set them, and Update consumes them,
    /// clearing each one as it starts the matching coroutine.
    /// </summary>
    public bool Muerte;

    public bool Terminado;

    /// <summary>
    /// Hidden by Morir and Ganar together with the player sprite.
    /// </summary>
    public GameObject Gui;

    /// <summary>
    /// Static, so it is read through the type rather than an instance. Start clears it and an
    /// "O.Bomba" pickup sets it.
    /// </summary>
    [NonSerialized]
    public static bool Bomba;

    public GameObject EquipadoNormal;

    public GameObject EquipadoDoble;

    public GameObject EquipadoPalanca;

    public GameObject EquipadoNinja;

    public GameObject EquipadoTriple;

    /// <summary>
    /// Seconds since the last shot, increased every frame. A shot needs more than 0.25 s here, and
    /// each spawn resets it to 0.
    /// </summary>
    private float DisparoCounter;

    /// <summary>
    /// Limit on existing "municion" objects for the current weapon: 1 for normal and palanca, 2 for
    /// doble, 3 for ninja. It is set at each shot before the limit is checked.
    /// </summary>
    private int cantidad;

    /// <summary>
    /// After Start or any weapon pickup, exactly one of these five weapon flags is true. Update
    /// mirrors them onto the matching Equipado objects.
    /// </summary>
    private bool normal;

    private bool doble;

    private bool triple;

    private bool palanca;

    private bool ninja;

    public bool E;

    public bool D;

    public bool Ce;

    public bool I;

    /// <summary>
    /// False during the four-second start freeze and again once Morir or Ganar begins. While it is
    /// false, Update neither counts Tiempo down nor reads input.
    /// </summary>
    private bool Tempo;

    /// <summary>
    /// Set as soon as Morir or Ganar starts. From then on Update skips the whole HUD, timer and
    /// input block, so no second result coroutine can start.
    /// </summary>
    public bool GameOver;

    /// <summary>
    /// Seconds left, set in the inspector and reduced by Time.deltaTime while Tempo is true. Update
    /// treats 0 or less as death even during the freeze, so this must start above 0.
    /// </summary>
    public float Tiempo;

    /// <summary>
    /// Tiempo truncated to whole seconds, used to build the clock text.
    /// </summary>
    public int Tiempo2;

    public Sprite E1;

    public Sprite E2;

    public Sprite C1;

    public Sprite C2;

    public Sprite D1;

    public Sprite D2;

    public Sprite D3;

    public Sprite I1;

    public Sprite I2;

    public Sprite I3;

    /// <summary>
    /// Shot budget, shared statically. Each non-triple shot attempt with Contador above 0 spends
    /// one, and triple shots spend none. Pickups reset it, Contar refills it one step at a time,
    /// and Update raises it back to 0 if it goes negative.
    /// </summary>
    [NonSerialized]
    public static int Contador;

    /// <summary>
    /// Animation clocks. counterT runs every frame for the walk and idle cycles. counterD restarts
    /// at each shot so the firing sprite is held for 0.05 s. counterE only advances while a climb
    /// input is held.
    /// </summary>
    public float counterT;

    public float counterD;

    public float counterE;

    /// <summary>
    /// Scratch integer for PlayerPrefs read-modify-write steps and for the unlocked level number.
    /// </summary>
    private int numero;

    private float Minutos;

    private float Segundos;

    private string Min;

    private string Seg;

    private string result;

    /// <summary>
    /// Morir shows CartelVidas when at least one "Vidas" remains after the decrement, and
    /// CartelContinue when none do.
    /// </summary>
    public GameObject CartelVidas;

    public GameObject CartelContinue;

    /// <summary>
    /// Copy of the stored "Vidas" value, refreshed on every running frame.
    /// </summary>
    public int Vidaas;

    /// <summary>
    /// True while a shield is held. The next "bola" hit is absorbed and clears it after a 1.4 s
    /// blink instead of raising Muerte.
    /// </summary>
    public bool Escudo;

    private string load;

    /// <summary>
    /// Climbing time since the last step sound. Once it passes 0.15 s or 0.2 s, depending on the
    /// input path, paso is called and the counter resets.
    /// </summary>
    private float counterescalera;

    /// <summary>
    /// Random integer from 0 to 14, drawn in Morir and Ganar to decide whether Anuncio.Mostrar is
    /// called.
    /// </summary>
    private int anuncio;

    public Player()
    {
        // Strings start empty rather than null. Start replaces nombre with "N" before any shot can
        // happen.
        nombre = string.Empty;
        Min = string.Empty;
        Seg = string.Empty;
        result = string.Empty;
        load = string.Empty;
    }

    /// <summary>
    /// Runs as a coroutine. Everything before the wait runs at scene start. The body then stays
    /// frozen by a disabled collider and huge drag until four seconds pass, after which Tempo lets
    /// Update start the timer and input.
    /// </summary>
    public virtual IEnumerator Start()
    {
        // Writes 1 under "Rabbit" each time this component starts.
        PlayerPrefs.SetInt("Rabbit", 1);
        // Spawns the "N" prefab at x = 20, at the player's current height, with z = 1.1.
        clone = Instantiate((GameObject)Resources.Load("N", typeof(GameObject)));
        clone.transform.position = new Vector3(20, transform.position.y, 1.1f);
        ((Collider2D)GetComponent<Collider2D>()).enabled = false;
        // Time.timeScale is a global setting, so it is put back to 1 here in case any earlier code
        // changed it.
        Time.timeScale = 1;
        ((Rigidbody2D)GetComponent<Rigidbody2D>()).drag = 1000000;
        if (Oscuridad)
        {
            PlayerPrefs.SetInt("Oscuridad", 0);
            Sombra.SetActive(true);
        }
        if (!Oscuridad)
            PlayerPrefs.DeleteKey("Oscuridad");
        // GameObject.Find needs these exact object names in the scene. A missing one leaves a null
        // field, and the GetComponent calls made on it later throw.
        Score = GameObject.Find("Score");
        Esc = GameObject.Find("Escudo");
        Esc.GetComponent<Renderer>().enabled = false;
        ((Rigidbody2D)GetComponent<Rigidbody2D>()).gravityScale = 3f;
        Vida1 = GameObject.Find("Vida1");
        Vida2 = GameObject.Find("Vida2");
        Vida3 = GameObject.Find("Vida3");
        Vida4 = GameObject.Find("Vida4");
        Vida5 = GameObject.Find("Vida5");
        // Per-level reset: no shield, no bomb, and the normal weapon with one shot in Contador.
        Escudo = false;
        Bomba = false;
        counterT = 0;
        normal = true;
        doble = false;
        triple = false;
        ninja = false;
        Tempo = false;
        Contador = 1;
        nombre = "N";
        cantidad = 1;
        // IgnoreLayerCollision changes the physics settings for the whole scene, not just for this
        // object. These pairs stay ignored, while the 8-9 and 8-10 pairs are the ones switched by
        // the freeze, shield, death and win code.
        Physics2D.IgnoreLayerCollision(8, 8, true);
        Physics2D.IgnoreLayerCollision(9, 9, true);
        Physics2D.IgnoreLayerCollision(9, 10, true);
        Physics2D.IgnoreLayerCollision(10, 10, true);
        Physics2D.IgnoreLayerCollision(11, 8, true);
        Physics2D.IgnoreLayerCollision(11, 10, true);
        Physics2D.IgnoreLayerCollision(11, 11, true);
        // Freeze window. Until this wait ends, the collider is off and drag is 1000000, so the
        // body can neither be hit nor move.
        yield return new WaitForSeconds(4);
        ((Collider2D)GetComponent<Collider2D>()).enabled = true;
        ((Rigidbody2D)GetComponent<Rigidbody2D>()).drag = 0;
        // velocity is a struct, so the copy is edited and written back. Only the y component
        // changes, to 0.1.
        Vector2 velocity = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
        velocity.y = 0.1f;
        ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity;
        // Restores contact between layer 8 and layers 9 and 10. The hit, death and win paths
        // switch these pairs off again.
        Physics2D.IgnoreLayerCollision(8, 10, false);
        Physics2D.IgnoreLayerCollision(8, 9, false);
        // From here on Update decreases Tiempo and reads touch and key input.
        Tempo = true;
    }

    /// <summary>
    /// Because it returns IEnumerator, Unity runs this collision handler as a coroutine, so the
    /// shield blink can wait between frames while play continues. Pickups are matched by their
    /// exact clone name and destroyed once handled.
    /// </summary>
    public virtual IEnumerator OnCollisionEnter2D(Collision2D obj)
    {
        if (obj.gameObject.tag == "objeto")
        {
            // Each weapon pickup sets one weapon flag, clears the other four and sets the starting
            // Contador: normal 1, doble 2, triple 1, palanca 3, Suriken (the ninja flag) 3.
            if (obj.gameObject.name == "O.Normal(Clone)")
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().arma();
                normal = true;
                doble = false;
                triple = false;
                palanca = false;
                ninja = false;
                Contador = 1;
                Destroy(obj.gameObject);
            }
            if (obj.gameObject.name == "O.Doble(Clone)")
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().arma();
                normal = false;
                doble = true;
                triple = false;
                palanca = false;
                ninja = false;
                Contador = 2;
                Destroy(obj.gameObject);
            }
            if (obj.gameObject.name == "O.Triple(Clone)")
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().arma();
                normal = false;
                doble = false;
                triple = true;
                palanca = false;
                ninja = false;
                Contador = 1;
                Destroy(obj.gameObject);
            }
            if (obj.gameObject.name == "O.Palanca(Clone)")
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().arma();
                normal = false;
                doble = false;
                triple = false;
                ninja = false;
                palanca = true;
                Contador = 3;
                Destroy(obj.gameObject);
            }
            if (obj.gameObject.name == "O.Suriken(Clone)")
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().arma();
                normal = false;
                doble = false;
                triple = false;
                palanca = false;
                ninja = true;
                Contador = 3;
                Destroy(obj.gameObject);
            }
            if (obj.gameObject.name == "O.Tiempo(Clone)")
            {
                // Calls Sonido on the "Congelar" object and adds 3 to the static Congelar.tiempo.
                // This player's own Tiempo is left unchanged.
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();
                GameObject.Find("Congelar").GetComponent<Congelar>().Sonido();
                Congelar.tiempo += 3;
                Destroy(obj.gameObject);
            }
            if (obj.gameObject.name == "O.Bomba(Clone)")
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();
                Bomba = true;
                Destroy(obj.gameObject);
            }
            if (obj.gameObject.name == "O.Vida(Clone)")
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().vida();
                // Read-modify-write of the stored count, capped at 5. From 4 it becomes 5; at 5
                // the pickup is still destroyed but the count does not change.
                numero = PlayerPrefs.GetInt("Vidas");
                if (numero < 5)
                {
                    numero++;
                    PlayerPrefs.SetInt("Vidas", numero);
                }
                Destroy(obj.gameObject);
            }
            if (obj.gameObject.name == "O.Puntos(Clone)")
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().puntos();
                // Spawns the CogerPuntos prefab 0.8 above the player and adds 50 to the stored
                // "Score". Update shows the new total on its next pass.
                clone = Instantiate((GameObject)Resources.Load("CogerPuntos", typeof(GameObject)));
                clone.transform.position = new Vector3(transform.position.x, transform.position.y + 0.8f, 0.95f);
                numero = PlayerPrefs.GetInt("Score");
                numero += 50;
                PlayerPrefs.SetInt("Score", numero);
                Destroy(obj.gameObject);
            }
            if (obj.gameObject.name == "O.Escudo(Clone)")
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().escudo();
                Esc.GetComponent<Renderer>().enabled = true;
                Escudo = true;
                Destroy(obj.gameObject);
            }
        }
        if (obj.gameObject.tag == "bola")
        {
            // Unshielded hit: contact between layers 8 and 10 is switched off and Muerte is
            // raised. Update starts Morir on its next pass.
            if (!Escudo)
            {
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().muerte();
                Physics2D.IgnoreLayerCollision(8, 10, true);
                Muerte = true;
            }
            if (Escudo)
            {
                // Shielded hit: layers 8 and 9 stop colliding while the shield renderer toggles
                // every 0.2 s for seven waits, 1.4 s in total, ending hidden. Only after that does
                // Escudo become false and the collision return, so Escudo stays true during the
                // blink.
                GameObject.Find("SONIDOS").GetComponent<Sonidos>().golpe();
                Physics2D.IgnoreLayerCollision(8, 9, true);
                Esc.GetComponent<Renderer>().enabled = false;
                yield return new WaitForSeconds(0.2f);
                Esc.GetComponent<Renderer>().enabled = true;
                yield return new WaitForSeconds(0.2f);
                Esc.GetComponent<Renderer>().enabled = false;
                yield return new WaitForSeconds(0.2f);
                Esc.GetComponent<Renderer>().enabled = true;
                yield return new WaitForSeconds(0.2f);
                Esc.GetComponent<Renderer>().enabled = false;
                yield return new WaitForSeconds(0.2f);
                Esc.GetComponent<Renderer>().enabled = true;
                yield return new WaitForSeconds(0.2f);
                Esc.GetComponent<Renderer>().enabled = false;
                yield return new WaitForSeconds(0.2f);
                Physics2D.IgnoreLayerCollision(8, 9, false);
                Escudo = false;
            }
        }
    }

    /// <summary>
    /// Adds at most one to Contador per call, up to a ceiling set by the weapon: 1 for palanca and
    /// normal, 2 for doble, 3 for ninja. With triple it does nothing. Example: ninja with Contador
    /// at 1 reaches 3 after two calls and then stays there.
    /// </summary>
    public virtual void Contar()
    {
        if (palanca && Contador < 1)
            Contador++;
        if (normal && Contador < 1)
            Contador++;
        if (ninja && Contador < 3)
            Contador++;
        if (doble && Contador < 2)
            Contador++;
    }

    /// <summary>
    /// Started once per death by Update. It hides and freezes the player, sets the static
    /// Bola.detener, lowers the stored "Vidas" by one and waits 2 s. It then shows the loss panels
    /// and blinks out the icon for the count just lost.
    /// </summary>
    public virtual IEnumerator Morir()
    {
        print("Muerto");
        // Random.Range with int bounds excludes the upper one, so the result is 0 to 14. Values 0,
        // 1 and 2 call Anuncio.Mostrar, a 3 in 15 chance, and only while "Vidas" is still above 0
        // before the decrement.
        anuncio = UnityEngine.Random.Range(0, 15);
        print(anuncio);
        if (anuncio <= 2 && PlayerPrefs.GetInt("Vidas") > 0)
            GameObject.Find("Anuncio").GetComponent<Anuncio>().Mostrar();
        if (Oscuridad)
        {
            PlayerPrefs.SetInt("Oscuridad", 0);
            Sombra.SetActive(false);
        }
        Esc.GetComponent<Renderer>().enabled = false;
        ((Renderer)GetComponent<Renderer>()).enabled = false;
        ((Collider2D)GetComponent<Collider2D>()).enabled = false;
        Flash.SetActive(true);
        Gui.SetActive(false);
        Tempo = false;
        ((Rigidbody2D)GetComponent<Rigidbody2D>()).drag = 10000000;
        Bola.detener = true;
        Physics2D.IgnoreLayerCollision(8, 9, true);
        Physics2D.IgnoreLayerCollision(8, 10, true);
        // Example: a stored 3 becomes 2, so after the wait the panel CartelVidas appears and the
        // block for 2 runs.
        numero = PlayerPrefs.GetInt("Vidas");
        numero--;
        PlayerPrefs.SetInt("Vidas", numero);
        clone = Instantiate((GameObject)Resources.Load("Muerte", typeof(GameObject)));
        clone.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
        yield return new WaitForSeconds(2);
        CartelPerder.SetActive(true);
        // The comparisons use the decremented value: 0 or less shows CartelContinue and 1 or more
        // shows CartelVidas, so exactly one of the two appears next to CartelPerder.
        if (PlayerPrefs.GetInt("Vidas") <= 0)
            CartelContinue.SetActive(true);
        if (PlayerPrefs.GetInt("Vidas") >= 1)
            CartelVidas.SetActive(true);
        // Each case lights the new count plus one icon from Vida6 upward, then toggles the last
        // icon every 0.2 s and leaves it hidden. Example: a count of 1 lights Vida6 and Vida7 and
        // ends with only Vida6 visible. A count of 0, or of 5 or more, shows no row.
        if (PlayerPrefs.GetInt("Vidas") == 1)
        {
            ((GUITexture)Vida6.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = false;
        }
        if (PlayerPrefs.GetInt("Vidas") == 2)
        {
            ((GUITexture)Vida6.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = false;
        }
        if (PlayerPrefs.GetInt("Vidas") == 3)
        {
            ((GUITexture)Vida6.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida9.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida9.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida9.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida9.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida9.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida9.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida9.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida9.GetComponent<GUITexture>()).enabled = false;
        }
        if (PlayerPrefs.GetInt("Vidas") == 4)
        {
            ((GUITexture)Vida6.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida7.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida8.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida9.GetComponent<GUITexture>()).enabled = true;
            ((GUITexture)Vida10.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida10.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida10.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida10.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida10.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida10.GetComponent<GUITexture>()).enabled = false;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida10.GetComponent<GUITexture>()).enabled = true;
            yield return new WaitForSeconds(0.2f);
            ((GUITexture)Vida10.GetComponent<GUITexture>()).enabled = false;
        }
    }

    /// <summary>
    /// Started once by Update when no "bola" objects remain. It repeats Morir's shutdown without
    /// touching "Vidas", records the next level index and waits 2 s. It then shows CartelGanar and
    /// spawns star prefabs whose number depends on the time left.
    /// </summary>
    public virtual IEnumerator Ganar()
    {
        print("Ganar");
        anuncio = UnityEngine.Random.Range(0, 15);
        print(anuncio);
        if (anuncio <= 2 && PlayerPrefs.GetInt("Vidas") > 0)
            GameObject.Find("Anuncio").GetComponent<Anuncio>().Mostrar();
        GameObject.Find("SONIDOS").GetComponent<Sonidos>().victoria();
        if (Oscuridad)
        {
            PlayerPrefs.SetInt("Oscuridad", 0);
            Sombra.SetActive(false);
        }
        Esc.GetComponent<Renderer>().enabled = false;
        // Unlocks by scene index. Finishing scene 3 stores 4 under "Nivel" unless a higher value
        // is already stored, so replaying an earlier level never lowers it.
        numero = Application.loadedLevel + 1;
        if (numero > PlayerPrefs.GetInt("Nivel"))
        {
            PlayerPrefs.SetInt("Nivel", numero);
            print(PlayerPrefs.GetInt("Nivel"));
        }
        ((Renderer)GetComponent<Renderer>()).enabled = false;
        ((Collider2D)GetComponent<Collider2D>()).enabled = false;
        Flash.SetActive(true);
        Gui.SetActive(false);
        Tempo = false;
        ((Rigidbody2D)GetComponent<Rigidbody2D>()).drag = 10000000;
        Bola.detener = true;
        Physics2D.IgnoreLayerCollision(8, 9, true);
        Physics2D.IgnoreLayerCollision(8, 10, true);
        clone = Instantiate((GameObject)Resources.Load("Ganador", typeof(GameObject)));
        clone.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
        yield return new WaitForSeconds(2);
        CartelGanar.SetActive(true);
        // At most one of the three branches runs: the first needs Tiempo >= tres, the second dos
        // <= Tiempo < tres, the third uno <= Tiempo < dos, and below uno none runs. Example: with
        // tres 60, dos 40, uno 20 and 45 s left, two stars spawn and the keys "<scene>-1" and
        // "<scene>-2" are set to 0. Stars appear after 0.7 s, then every 0.5 s.
        if (!(Tiempo < tres))
        {
            PlayerPrefs.SetInt(Application.loadedLevel + "-1", 0);
            PlayerPrefs.SetInt(Application.loadedLevel + "-2", 0);
            PlayerPrefs.SetInt(Application.loadedLevel + "-3", 0);
            yield return new WaitForSeconds(0.7f);
            estrella1 = Instantiate((GameObject)Resources.Load("Estrella1", typeof(GameObject)));
            yield return new WaitForSeconds(0.5f);
            estrella2 = Instantiate((GameObject)Resources.Load("Estrella2", typeof(GameObject)));
            yield return new WaitForSeconds(0.5f);
            estrella3 = Instantiate((GameObject)Resources.Load("Estrella3", typeof(GameObject)));
        }
        if (!(Tiempo < dos) && !(Tiempo >= tres))
        {
            PlayerPrefs.SetInt(Application.loadedLevel + "-1", 0);
            PlayerPrefs.SetInt(Application.loadedLevel + "-2", 0);
            yield return new WaitForSeconds(0.7f);
            estrella1 = Instantiate((GameObject)Resources.Load("Estrella1", typeof(GameObject)));
            yield return new WaitForSeconds(0.5f);
            estrella2 = Instantiate((GameObject)Resources.Load("Estrella2", typeof(GameObject)));
        }
        if (!(Tiempo < uno) && !(Tiempo >= dos))
        {
            PlayerPrefs.SetInt(Application.loadedLevel + "-1", 0);
            yield return new WaitForSeconds(0.7f);
            estrella1 = Instantiate((GameObject)Resources.Load("Estrella1", typeof(GameObject)));
        }
    }

    /// <summary>
    /// Entering an "escalera" trigger turns gravity off and sets Activo, so climbing input takes
    /// over vertical motion.
    /// </summary>
    public virtual void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "escalera")
        {
            print("dentro escalera");
            ((Rigidbody2D)GetComponent<Rigidbody2D>()).gravityScale = 0;
            Activo = true;
        }
    }

    /// <summary>
    /// Leaving the ladder restores gravityScale 3 and clears the climbing drag of 10.
    /// </summary>
    public virtual void OnTriggerExit2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "escalera")
        {
            print("fuera escalera");
            ((Rigidbody2D)GetComponent<Rigidbody2D>()).drag = 0;
            ((Rigidbody2D)GetComponent<Rigidbody2D>()).gravityScale = 3f;
            Activo = false;
        }
    }

    /// <summary>
    /// Each frame it picks the sprite, advances the timers and casts a ground ray. While the game
    /// is running it also refreshes the HUD and turns win or death requests into coroutines, and
    /// after the start freeze it handles touch and key input.
    /// </summary>
    public virtual void Update()
    {
        if (!(counterD <= 0.05f))
        {
            if (Activo)
            {
                // Climb cycle: E1 below 0.15 s, E2 from 0.15 to 0.3 s, then counterE restarts.
                // Because counterE only grows while a climb input is held, the sprite freezes when
                // the player stops on the ladder.
                if (!(counterE >= 0.15f))
                {
                    print("E1");
                    ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = E1;
                }
                if (!(counterE <= 0.15f) && !(counterE >= 0.3f))
                {
                    print("E2");
                    ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = E2;
                }
                if (!(counterE <= 0.3f))
                    counterE = 0;
            }
            if (!Activo)
            {
                if (Ce)
                {
                    if (!(counterT >= 0.2f))
                        ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = C1;
                    if (!(counterT <= 0.2f) && !(counterT >= 0.4f))
                        ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = C2;
                    if (!(counterT <= 0.4f))
                        counterT = 0;
                }
                // The walk cycles step through three sprites every 0.1 s and restart once counterT
                // passes 0.3 s. The idle Ce cycle above uses two sprites in 0.2 s steps over 0.4
                // s.
                if (D)
                {
                    if (!(counterT >= 0.1f))
                        ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = D1;
                    if (!(counterT <= 0.1f) && !(counterT >= 0.2f))
                        ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = D2;
                    if (!(counterT <= 0.2f) && !(counterT >= 0.3f))
                        ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = D3;
                    if (!(counterT <= 0.3f))
                        counterT = 0;
                }
                if (I)
                {
                    if (!(counterT >= 0.1f))
                        ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = I1;
                    if (!(counterT <= 0.1f) && !(counterT >= 0.2f))
                        ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = I2;
                    if (!(counterT <= 0.2f) && !(counterT >= 0.3f))
                        ((SpriteRenderer)GetComponent<SpriteRenderer>()).sprite = I3;
                    if (!(counterT <= 0.3f))
                        counterT = 0;
                }
            }
        }
        // These timers keep growing every frame, even after GameOver.
        DisparoCounter += Time.deltaTime;
        counterD += Time.deltaTime;
        counterT += Time.deltaTime;
        // Ground probe: a ray cast straight down from 0.66 below the pivot. The shot code counts a
        // hit distance of 0.35 or less as standing on the ground.
        float origenX = transform.position.x;
        float origenY = transform.position.y - 0.66f;
        Vector3 origen;
        Vector3 position = transform.position;
        origen = new Vector3(origenX, origenY, position.z);
        RaycastHit2D suelo = Physics2D.Raycast(origen, Vector2.down);
        if (!GameOver)
        {
            Vidaas = PlayerPrefs.GetInt("Vidas");
            Score.GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Score");
            // HUD row for counts 0 to 5: a count of n lights Vida1 through Vida n and hides the
            // rest. A count above 5 matches no branch and leaves the row as it was.
            if (PlayerPrefs.GetInt("Vidas") <= 0)
            {
                ((GUITexture)Vida1.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida2.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida3.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida4.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida5.GetComponent<GUITexture>()).enabled = false;
            }
            if (PlayerPrefs.GetInt("Vidas") == 1)
            {
                ((GUITexture)Vida1.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida2.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida3.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida4.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida5.GetComponent<GUITexture>()).enabled = false;
            }
            if (PlayerPrefs.GetInt("Vidas") == 2)
            {
                ((GUITexture)Vida1.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida2.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida3.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida4.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida5.GetComponent<GUITexture>()).enabled = false;
            }
            if (PlayerPrefs.GetInt("Vidas") == 3)
            {
                ((GUITexture)Vida1.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida2.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida3.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida4.GetComponent<GUITexture>()).enabled = false;
                ((GUITexture)Vida5.GetComponent<GUITexture>()).enabled = false;
            }
            if (PlayerPrefs.GetInt("Vidas") == 4)
            {
                ((GUITexture)Vida1.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida2.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida3.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida4.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida5.GetComponent<GUITexture>()).enabled = false;
            }
            if (PlayerPrefs.GetInt("Vidas") == 5)
            {
                ((GUITexture)Vida1.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida2.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida3.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida4.GetComponent<GUITexture>()).enabled = true;
                ((GUITexture)Vida5.GetComponent<GUITexture>()).enabled = true;
            }
            // Shows the Equipado object of the active weapon and hides the other four.
            if (normal)
                EquipadoNormal.SetActive(true);
            else
                EquipadoNormal.SetActive(false);
            if (doble)
                EquipadoDoble.SetActive(true);
            else
                EquipadoDoble.SetActive(false);
            if (triple)
                EquipadoTriple.SetActive(true);
            else
                EquipadoTriple.SetActive(false);
            if (palanca)
                EquipadoPalanca.SetActive(true);
            else
                EquipadoPalanca.SetActive(false);
            if (ninja)
                EquipadoNinja.SetActive(true);
            else
                EquipadoNinja.SetActive(false);
            Tiempo2 = (int)Tiempo;
            // result is rebuilt at the end of this block, so the clock shows the text built on the
            // previous frame.
            Cronometro.GetComponent<GUIText>().text = result;
            // Request flags become coroutines here. GameOver then stops this block from running
            // again, so each coroutine is started only once.
            if (Terminado)
            {
                StartCoroutine(Ganar());
                Terminado = false;
                GameOver = true;
            }
            if (Muerte)
            {
                StartCoroutine(Morir());
                Muerte = false;
                GameOver = true;
            }
            // FindGameObjectsWithTag returns an empty array when no "bola" object exists.
            // Terminado is then set, and Ganar starts on the next frame.
            Enemigo = GameObject.FindGameObjectsWithTag("bola");
            // Timer expiry: at 0 or below, the clock is clamped to 0, the collider and layer 8-10
            // contact are switched off, and Muerte is raised for the next frame. This check runs
            // even during the start freeze.
            if (!(Tiempo > 0))
            {
                ((Collider2D)GetComponent<Collider2D>()).enabled = false;
                Physics2D.IgnoreLayerCollision(8, 10, true);
                Tiempo = 0;
                Muerte = true;
                print("Tiempo Terminado");
            }
            if (Enemigo.Length == 0)
                Terminado = true;
            // Input and countdown run only between the end of the freeze in Start and the start of
            // a result coroutine.
            if (Tempo)
            {
                Tiempo -= Time.deltaTime;
                // Raises the shared shot budget back to 0 if anything has pushed it below zero.
                if (Contador < 0)
                    Contador = 0;
                Kmh = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity.x;
                // With no touches and PC false, x speed is cleared, and on a ladder y speed too,
                // so a climber stops at once instead of drifting.
                if (!PC && Input.touchCount <= 0)
                {
                    float nuevaX = 0;
                    Vector2 velocity = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                    velocity.x = nuevaX;
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity;
                    if (Activo)
                    {
                        float nuevaY = 0;
                        Vector2 velocity2 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                        velocity2.y = nuevaY;
                        ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity2;
                    }
                }
                // A horizontal speed strictly between -1 and 1 counts as standing: x is snapped to
                // 0 and the idle cycle is selected.
                if (!(((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity.x <= -1))
                    if (!(((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity.x >= 1))
                    {
                        Ce = true;
                        float nuevaX = 0;
                        Vector2 velocity3 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                        velocity3.x = nuevaX;
                        ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity3;
                        D = false;
                        I = false;
                    }
                // Touch zones use integer division of the screen size. Example at 1400 x 900: the
                // left zone is x < 200 and the right zone 300 < x < 600, both below y = 300.
                // Climbing down needs 200 < x < 400 below y = 180, and climbing up the same x with
                // y between 180 and 360. Every touch is checked against every zone.
                if (Input.touchCount > 0)
                {
                    for (int i = 0; i < Input.touches.Length; i++)
                    {
                        if (!(Input.touches[i].position.x >= Screen.width / 7))
                            if (!(Input.touches[i].position.y >= Screen.height / 3))
                            {
                                I = true;
                                D = false;
                                Ce = false;
                                float nuevaX = 0f - velocidad;
                                Vector2 velocity4 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                                velocity4.x = nuevaX;
                                ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity4;
                            }
                        if (!(Input.touches[i].position.x <= Screen.width / 7 * 1.5f))
                            if (!(Input.touches[i].position.x >= Screen.width / 7 * 3))
                                if (!(Input.touches[i].position.y >= Screen.height / 3))
                                {
                                    D = true;
                                    I = false;
                                    Ce = false;
                                    float nuevaX = velocidad;
                                    Vector2 velocity5 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                                    velocity5.x = nuevaX;
                                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity5;
                                }
                        if (!(Input.touches[i].position.x <= Screen.width / 7))
                            if (!(Input.touches[i].position.x >= Screen.width / 7 * 2))
                                if (!(Input.touches[i].position.y >= Screen.height / 5))
                                    if (Activo)
                                    {
                                        // Climbing down sets drag 10 and a fixed y speed of -4
                                        // with x held at 0. A step sound plays each time
                                        // counterescalera passes 0.2 s.
                                        counterE += Time.deltaTime;
                                        counterescalera += Time.deltaTime;
                                        if (!(counterescalera <= 0.2f))
                                        {
                                            GameObject.Find("SONIDOS").GetComponent<Sonidos>().paso();
                                            counterescalera = 0;
                                        }
                                        ((Rigidbody2D)GetComponent<Rigidbody2D>()).drag = 10;
                                        int nuevaY = -4;
                                        Vector2 velocity6 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                                        velocity6.y = nuevaY;
                                        ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity6;
                                        int nuevaX = 0;
                                        Vector2 velocity7 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                                        velocity7.x = nuevaX;
                                        ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity7;
                                    }
                        if (!(Input.touches[i].position.x <= Screen.width / 7))
                            if (!(Input.touches[i].position.x >= Screen.width / 7 * 2))
                                if (!(Input.touches[i].position.y <= Screen.height / 5))
                                    if (!(Input.touches[i].position.y >= Screen.height / 5 * 2))
                                        if (Activo)
                                        {
                                            // Climbing up matches the down zone, but with a y
                                            // speed of 4 and a 0.15 s step interval.
                                            counterE += Time.deltaTime;
                                            counterescalera += Time.deltaTime;
                                            if (!(counterescalera <= 0.15f))
                                            {
                                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().paso();
                                                counterescalera = 0;
                                            }
                                            int nuevaY = 4;
                                            Vector2 velocity8 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                                            velocity8.y = nuevaY;
                                            ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity8;
                                            int nuevaX = 0;
                                            Vector2 velocity9 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                                            velocity9.x = nuevaX;
                                            ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity9;
                                            ((Rigidbody2D)GetComponent<Rigidbody2D>()).drag = 10;
                                        }
                    }
                }
                else
                {
                    // With no touches, horizontal speed is cleared every frame, so the a and d
                    // keys below must be held to keep moving.
                    float nuevaX = 0;
                    Vector2 velocity10 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                    velocity10.x = nuevaX;
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity10;
                }
                // Fire zone: the right half of the screen, lower third. Example at 1400 x 900: x >
                // 700 and y < 300.
                if (Input.touchCount > 0)
                {
                    for (int t = 0; t < Input.touches.Length; t++)
                        if (!(Input.touches[t].position.x <= Screen.width / 2))
                            if (!(Input.touches[t].position.y >= Screen.height / 3))
                            {
                                // On a ladder above y = -1.75, this touch cannot fire and the loop
                                // moves on to the next touch.
                                if (Activo)
                                    if (!(transform.position.y <= -1.75f))
                                    {
                                        continue;
                                    }
                                // Firing needs the ground ray within 0.35. With a single touch,
                                // horizontal motion also stops; with a second finger, a move zone
                                // keeps the speed it set earlier in the frame.
                                if (!(suelo.distance > 0.35f))
                                {
                                    if (Input.touchCount == 1)
                                    {
                                        float nuevaX = 0;
                                        Vector2 velocity11 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                                        velocity11.x = nuevaX;
                                        ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity11;
                                    }
                                    // Cooldown: more than 0.25 s must have passed since the last
                                    // spawn.
                                    if (!(DisparoCounter <= 0.25f))
                                    {
                                        Municion = GameObject.FindGameObjectsWithTag("municion");
                                        if (Contador > 0)
                                        {
                                            // Triple shots do not spend Contador. Every accepted
                                            // triple shot spawns T1, T2 and T3 at the player's
                                            // position, with no on-screen limit.
                                            if (!triple)
                                                Contador--;
                                            if (triple)
                                            {
                                                DisparoCounter = 0.2f;
                                                cantidad = 100;
                                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparotriple();
                                            }
                                            if (normal)
                                            {
                                                nombre = "N";
                                                cantidad = 1;
                                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparo();
                                            }
                                            if (doble)
                                            {
                                                nombre = "D";
                                                cantidad = 2;
                                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparo();
                                            }
                                            if (palanca)
                                            {
                                                nombre = "P";
                                                cantidad = 1;
                                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparo();
                                            }
                                            if (ninja)
                                            {
                                                nombre = "SS";
                                                cantidad = 3;
                                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparoninja();
                                            }
                                            if (triple)
                                            {
                                                counterD = 0;
                                                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = C1;
                                                DisparoCounter = 0;
                                                clone = Instantiate((GameObject)Resources.Load("T1", typeof(GameObject)));
                                                clone.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
                                                clone2 = Instantiate((GameObject)Resources.Load("T2", typeof(GameObject)));
                                                clone2.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
                                                clone3 = Instantiate((GameObject)Resources.Load("T3", typeof(GameObject)));
                                                clone3.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
                                            }
                                            // Other weapons spawn nombre only while fewer
                                            // "municion" objects exist than cantidad; for example,
                                            // doble with 2 already present spawns nothing. Ninja
                                            // projectiles start at the player's centre, the rest
                                            // 0.62 lower.
                                            if (Municion.Length < cantidad && !triple)
                                            {
                                                counterD = 0;
                                                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = C1;
                                                DisparoCounter = 0;
                                                clone = Instantiate((GameObject)Resources.Load(nombre, typeof(GameObject)));
                                                if (ninja)
                                                    clone.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
                                                if (!ninja)
                                                    clone.transform.position = new Vector3(transform.position.x, transform.position.y - 0.62f, 1.1f);
                                            }
                                        }
                                    }
                                }
                            }
                }
                // Keyboard climbing matches the touch zones and only works on a ladder. s moves
                // down at -4 with a 0.15 s step interval, and w moves up at 4 with a 0.2 s
                // interval.
                if (Input.GetKey("s") && Activo)
                {
                    counterE += Time.deltaTime;
                    counterescalera += Time.deltaTime;
                    if (!(counterescalera <= 0.15f))
                    {
                        GameObject.Find("SONIDOS").GetComponent<Sonidos>().paso();
                        counterescalera = 0;
                    }
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).drag = 10;
                    int nuevaY = -4;
                    Vector2 velocity12 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                    velocity12.y = nuevaY;
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity12;
                    int nuevaX = 0;
                    Vector2 velocity13 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                    velocity13.x = nuevaX;
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity13;
                }
                if (Input.GetKey("w") && Activo)
                {
                    counterE += Time.deltaTime;
                    counterescalera += Time.deltaTime;
                    if (!(counterescalera <= 0.2f))
                    {
                        GameObject.Find("SONIDOS").GetComponent<Sonidos>().paso();
                        counterescalera = 0;
                    }
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).drag = 10;
                    int nuevaY = 4;
                    Vector2 velocity14 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                    velocity14.y = nuevaY;
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity14;
                    int nuevaX = 0;
                    Vector2 velocity15 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                    velocity15.x = nuevaX;
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity15;
                }
                // a and d set the same speeds as the touch zones. When both are held, d wins
                // because it is applied last.
                if (Input.GetKey("a"))
                {
                    I = true;
                    D = false;
                    Ce = false;
                    float nuevaX = 0f - velocidad;
                    Vector2 velocity16 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                    velocity16.x = nuevaX;
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity16;
                }
                if (Input.GetKey("d"))
                {
                    D = true;
                    I = false;
                    Ce = false;
                    float nuevaX = velocidad;
                    Vector2 velocity17 = ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity;
                    velocity17.x = nuevaX;
                    ((Rigidbody2D)GetComponent<Rigidbody2D>()).velocity = velocity17;
                }
                // k fires on key release, under the same ladder, ground and cooldown rules as the
                // touch fire zone, combined into one condition.
                if (Input.GetKeyUp("k"))
                {
                    bool subiendo = Activo && !(transform.position.y <= -1.75f);
                    if (!subiendo && !(suelo.distance > 0.35f) && !(DisparoCounter <= 0.25f))
                    {
                        Municion = GameObject.FindGameObjectsWithTag("municion");
                        if (Contador > 0)
                        {
                            if (!triple)
                                Contador--;
                            if (triple)
                            {
                                DisparoCounter = 0.2f;
                                cantidad = 10000;
                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparotriple();
                            }
                            if (normal)
                            {
                                nombre = "N";
                                cantidad = 1;
                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparo();
                            }
                            if (doble)
                            {
                                nombre = "D";
                                cantidad = 2;
                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparo();
                            }
                            if (palanca)
                            {
                                nombre = "P";
                                cantidad = 1;
                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparo();
                            }
                            if (ninja)
                            {
                                nombre = "SS";
                                cantidad = 3;
                                GameObject.Find("SONIDOS").GetComponent<Sonidos>().disparoninja();
                            }
                            if (triple)
                            {
                                counterD = 0;
                                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = C1;
                                DisparoCounter = 0;
                                clone = Instantiate((GameObject)Resources.Load("T1", typeof(GameObject)));
                                clone.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
                                clone2 = Instantiate((GameObject)Resources.Load("T2", typeof(GameObject)));
                                clone2.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
                                clone3 = Instantiate((GameObject)Resources.Load("T3", typeof(GameObject)));
                                clone3.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
                            }
                            if (Municion.Length < cantidad && !triple)
                            {
                                counterD = 0;
                                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = C1;
                                DisparoCounter = 0;
                                clone = Instantiate((GameObject)Resources.Load(nombre, typeof(GameObject)));
                                if (ninja)
                                    clone.transform.position = new Vector3(transform.position.x, transform.position.y, 1.1f);
                                if (!ninja)
                                    clone.transform.position = new Vector3(transform.position.x, transform.position.y - 0.62f, 1.1f);
                            }
                        }
                    }
                }
            }
            // Clock text from whole seconds. Example: Tiempo 125.7 gives Tiempo2 125, which is 2
            // minutes and 5 seconds, shown as "02:05". Values of 10 and above are not padded.
            int minutos = Tiempo2 / 60;
            int segundos = Tiempo2 % 60;
            string textoMinutos = ((minutos >= 10) ? string.Empty + minutos : "0" + minutos);
            Seg = ((segundos >= 10) ? string.Empty + segundos : "0" + segundos);
            result = textoMinutos + ":" + Seg;
        }
    }
}
