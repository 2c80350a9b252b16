/*
 * Moves a fish launched with the x and y set on it, animates it through two sprites per facing,
 * and bounces it off scenery with random upward speeds. For its first second alive it is harmless;
 * after that, touching a bola sends that object a Golpe message. Golpe on this fish freezes it,
 * blinks it, spawns an Explosion and destroys it. Entering a Congelar trigger halts it with heavy
 * drag, and leaving restores the saved velocity. It is removed once it drifts past 20 units from
 * the origin on either axis.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class Pez : MonoBehaviour
{
    /// <summary>
    /// Set true by FixedUpdate once counter passes 1 s; gates both Golpe and hits on bola objects.
    /// </summary>
    Boolean Activo;
    /// <summary>
    /// Velocity saved on entering Congelar and reapplied on exit.
    /// </summary>
    float guardar;
    float guardary;
    public float x;
    public float y;
    Vector2 Movimiento;
    float counter;
    float counter2;
    private GameObject clone;
    public Sprite D1;
    public Sprite D2;
    public Sprite I1;
    public Sprite I2;

    public virtual IEnumerator Golpe()
    {
        
            // Before the fish is a second old, the call does nothing.
            if( Activo) 
            {
                GetComponent<Collider2D>().enabled = false;
                // Turning the collider off and setting very large drag hold the fish in place
                // while it blinks through seven 0.1 s steps, about 0.7 s before the explosion.
                GetComponent<Rigidbody2D>().drag = 10000000;

                yield return new WaitForSeconds(0.1f);

                GetComponent<Renderer>().enabled = false;


            yield return new WaitForSeconds(0.1f);

                GetComponent<Renderer>().enabled = true;  


            yield return new WaitForSeconds(0.1f);

                GetComponent<Renderer>().enabled = false;  


            yield return new WaitForSeconds(0.1f);

                GetComponent<Renderer>().enabled = true;  


            yield return new WaitForSeconds(0.1f);

                GetComponent<Renderer>().enabled = false;  


            yield return new WaitForSeconds(0.1f);

                GetComponent<Renderer>().enabled = true;


            yield return new WaitForSeconds(0.1f);

                GetComponent<Renderer>().enabled = false;  

                clone = (GameObject)Instantiate(Resources.Load("Explosion", typeof(GameObject)));

            clone.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);

           GameObject.Destroy(gameObject);
                
        }
    }
    /// <summary>
    /// Drag is reset, and velocity is set from the inspector values x and y; for example, x -3 and
    /// y 5 send it up and to the left.
    /// </summary>
    public virtual void Start()
    {
        GetComponent<Rigidbody2D>().drag = 0;
     
                Vector2 velocidadX = GetComponent<Rigidbody2D>().velocity;
                velocidadX.x = x;
                GetComponent<Rigidbody2D>().velocity = velocidadX;
         
        
                Vector2 velocidadY = GetComponent<Rigidbody2D>().velocity;
                velocidadY.y = y;
                GetComponent<Rigidbody2D>().velocity = velocidadY;
          
        Activo = false;
    }
     
    public virtual void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.gameObject.name ==  "Congelar")
        {
            // Velocity is stored before the drag takes hold, since the drag would otherwise decay
            // it before exit.
            guardar = GetComponent<Rigidbody2D>().velocity .x;
            guardary = GetComponent<Rigidbody2D>().velocity.y;
            GetComponent<Rigidbody2D>().drag = 10000000;
        }
    }
    public virtual void OnTriggerExit2D(Collider2D obj)
    {
        if(obj.gameObject.name ==  "Congelar")
        {
            // Drag is cleared first so the restored velocity is not damped away again.
            GetComponent<Rigidbody2D>().drag = 0;
                Vector2 velocidadX = GetComponent<Rigidbody2D>().velocity;
                velocidadX.x = guardar;
                GetComponent<Rigidbody2D>().velocity = velocidadX;
           
           
                Vector2 velocidadY = GetComponent<Rigidbody2D>().velocity;
                velocidadY.y = guardary;
                GetComponent<Rigidbody2D>().velocity = velocidadY;
             
        }
    }
    public virtual void FixedUpdate()
    {
            // counter2 loops from 0 to 2 s, giving frame 1 for the first second and frame 2 for
            // the next, picked by horizontal direction. With velocity.x at 0, or counter2 exactly
            // 1, the sprite stays as it was.
            counter2 += Time.deltaTime;
     
            if( counter2 < 1)
            if( GetComponent<Rigidbody2D>().velocity.x < 0)
                GetComponent<SpriteRenderer>().sprite = I1;
               
            if( counter2 < 1)
            if( GetComponent<Rigidbody2D>().velocity.x > 0)
                GetComponent<SpriteRenderer>().sprite = D1;



            if( counter2 > 1)
            if( counter2 < 2)
            if( GetComponent<Rigidbody2D>().velocity.x < 0)
                GetComponent<SpriteRenderer>().sprite = I2;
               
            if( counter2 > 1)
            if( counter2 < 2)
            if( GetComponent<Rigidbody2D>().velocity.x > 0)
                GetComponent<SpriteRenderer>().sprite = D2;
        

            // Example: with a 0.02 s step, counter2 passes 2 after about 101 steps and starts over
            // from 0.
            if( counter2 > 2)
            counter2 = 0;


            // counter is never reset, so once the first second passes, Activo stays true for the
            // rest of the fish's life.
            counter += Time.deltaTime;
            if( counter < 1) Activo = false;
            if( counter > 1) Activo = true;


            Movimiento = GetComponent<Rigidbody2D>().velocity;

            // Leaving the square from -20 to 20 on either axis destroys the fish.
            if( transform.position.y < -20)
            GameObject.Destroy(gameObject);
       
            if( transform.position.y > 20)
            GameObject.Destroy(gameObject);
       
            if( transform.position.x > 20)
            GameObject.Destroy(gameObject);
       
            if( transform.position.x < -20)
            GameObject.Destroy(gameObject);
       
    }
  
    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        // Only an active fish passes Golpe on to a bola; the bounce below runs on every collision
        // regardless.
        if( Activo)
            if( coll.gameObject.tag == "bola") 
                coll.transform.SendMessage("Golpe");
            
            if( coll.gameObject.tag == "decorado")
            {
             // A scenery bounce sends the fish up and back toward x 0 from whichever side it is
             // on; at x exactly 0 neither branch runs and the physics keeps its velocity.
             if( transform.position.x > 0)
             GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-5.1f, -2.1f), UnityEngine.Random.Range(3.1f, 7.1f)); 

             if( transform.position.x < 0)
             GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(5.1f, 2.1f), UnityEngine.Random.Range(3.1f, 7.1f)); 
            }
            else
           
                GetComponent<Rigidbody2D>().velocity = new Vector2(UnityEngine.Random.Range(-5.1f, 5.1f), UnityEngine.Random.Range(3.1f, 7.1f)); 
           
    }
}
