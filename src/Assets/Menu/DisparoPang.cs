/*
 * Drives a player shot that climbs at a fixed vertical speed, breaks tagged targets it touches,
 * and sends Contar to the Player object whenever the shot ends. Score is kept in PlayerPrefs under
 * "Score": an "objeto" hit adds 1, and a "pez" or "bola" hit adds 5. With Cola set, a downward ray
 * also lets the shot break targets below it. With Palanca set, hitting "decorado" makes the shot
 * stick and change colour, and it expires three seconds later.
 */
using UnityEngine;

public class DisparoPang: MonoBehaviour {
    public bool Cola;
    public int velocidad;
    public GameObject Player;
    public bool Palanca = false;
    bool Activo = false;
    public Sprite spriteImage;
    GameObject clone;

    public bool izq = false;
    public bool der = false;
    public float x;
    public LayerMask myLayerMask;

    int numero;

    float counterP = 0;
	
    /// <summary>
    /// izq and der each set the horizontal speed once, to -x or +x. If both are set, der wins
    /// because it runs last.
    /// </summary>
    void Start () {
        if(Palanca == true)
        {
        // A Palanca shot starts blue, with a darker blue trail.
        GetComponent<SpriteRenderer>().color = new Color (0f,0f,1f,1f);
        GetComponent<TrailRenderer>().material.color = new Color (0f,0f,0.5f,1f);
        }
        if(izq == true)
        {
        var vel = GetComponent<Rigidbody2D>().velocity;
        vel.x = -x;
        GetComponent<Rigidbody2D>().velocity = vel;
        }
        if(der == true)
        {
        var vel = GetComponent<Rigidbody2D>().velocity;
        vel.x = x;
        GetComponent<Rigidbody2D>().velocity = vel;
        }       
    }   

    void Update () {
        // A shot that rises above y = 8 ends without adding score.
        if(transform.position.y >8)
        {
        Player.transform.SendMessage ("Contar");
        Destroy (gameObject);
        }
        if(Activo == true && Palanca == true)
        {
        // counterP only grows once a Palanca shot has stuck. At 2.0 s the shot is orange. At
        // exactly 2.5 s both ranges match, and the red branch wins because it runs second. At 3 s
        // the shot ends.
        counterP += Time.deltaTime;

        if(counterP >= 1.5f && counterP <= 2.5f)
        {
        GetComponent<SpriteRenderer>().color = new Color (1f,0.5f,0f,1f);
        GetComponent<TrailRenderer>().material.color = new Color (0.5f,0.25f,0f,1f);  
        }
        if(counterP >= 2.5f && counterP <= 3f)
        {
        GetComponent<SpriteRenderer>().color = new Color (1f,0f,0f,1f);
        GetComponent<TrailRenderer>().material.color = new Color (0.5f,0f,0f,1f);  
        }
        if(counterP >= 3)
        {
        Player.transform.SendMessage ("Contar");
        Destroy (gameObject);
        }
        }

        if (Player == null) Player = GameObject.Find("Player");
        var pos = new Vector3(  transform.position.x, transform.position.y - 0.05f, transform.position.z  );

       // Until the shot sticks, its vertical speed is set back to velocidad every frame, so the
       // climb rate is restored after any change.
       if(Activo == false)
       {
       var vel = GetComponent<Rigidbody2D>().velocity;
       vel.y = velocidad;
       GetComponent<Rigidbody2D>().velocity = vel;
       }

        if(Cola == true)
        {  
          // The ray starts 0.05 below the shot's centre and reaches 100 units down on myLayerMask.
          // A "pez" found this way breaks without adding score, while a "bola" adds 5.
          RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.down, 100,myLayerMask);
        if (hit.transform != null && hit.collider.tag == "pez")
        {
            hit.transform.SendMessage ("Golpe");
            Player.transform.SendMessage ("Contar"); 
            Destroy (gameObject);     
        }
         if (hit.transform != null && hit.collider.tag == "bola")
        {
            numero = PlayerPrefs.GetInt("Score");
            numero +=5;
            PlayerPrefs.SetInt("Score",numero);
            hit.transform.SendMessage ("Golpe");
            Player.transform.SendMessage ("Contar"); 
            Destroy (gameObject);     
        }
        Debug.DrawRay(pos, Vector2.down * 3, Color.green);
        }


    }

     void OnCollisionEnter2D(Collision2D obj) {
         if (obj.gameObject.tag == "objeto")
         {
            numero = PlayerPrefs.GetInt("Score");
            numero +=1;
            PlayerPrefs.SetInt("Score",numero);
            obj.transform.SendMessage ("Golpe");
            Player.transform.SendMessage ("Contar"); 
            Destroy (gameObject);      
         }
         if (obj.gameObject.tag == "pez")
         {
            numero = PlayerPrefs.GetInt("Score");
            numero +=5;
            PlayerPrefs.SetInt("Score",numero);
            obj.transform.SendMessage ("Golpe");
            Player.transform.SendMessage ("Contar"); 
            Destroy (gameObject);      
         }
         if (obj.gameObject.tag == "bola")
         {
            numero = PlayerPrefs.GetInt("Score");
            numero +=5;
            PlayerPrefs.SetInt("Score",numero);
            obj.transform.SendMessage ("Golpe");
            Player.transform.SendMessage ("Contar"); 
            Destroy (gameObject);      
         }
        if (obj.gameObject.tag == "decorado")
        {
            // A Palanca shot sticks here. Its vertical speed is zeroed, drag 1000 damps any
            // remaining motion, and its sprite is swapped. Setting Activo starts the timer in
            // Update and stops the upward push.
            if(Palanca == true)
            {
            Activo = true;
            var vel = GetComponent<Rigidbody2D>().velocity;
            vel.y = 0;
            GetComponent<Rigidbody2D>().velocity = vel;
            GetComponent<Rigidbody2D>().drag = 1000;
            GetComponent<SpriteRenderer>().sprite = spriteImage;     
            }
            if(Palanca == false)
            {
            Player.transform.SendMessage ("Contar");
            Destroy (gameObject);       
            }


        }

    }
}
