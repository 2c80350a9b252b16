/*
 * Controls a spawned item. Depending on its flags, it either floats upward briefly and then
 * vanishes, or takes a random sprite from Objetos. Any collision starts a timed blink that ends
 * with the object destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Objeto : MonoBehaviour
{
    public Sprite[] Objetos;
    public Boolean Puntos2;
    public Boolean Puntos;
 
    public virtual IEnumerator Start()
    {
       
         // Rises at 0.5 units per second for 1 s, halts, and is destroyed 0.5 s later, 1.5 s after
         // start.
         if( Puntos2) 
            {
                     Vector2 velocidadSubida = GetComponent<Rigidbody2D>().velocity;
                    velocidadSubida.y = 0.5f;
                    GetComponent<Rigidbody2D>().velocity = velocidadSubida;
              
              
                     yield return new WaitForSeconds(1);
                    Vector2 velocidadParada = GetComponent<Rigidbody2D>().velocity;
                    velocidadParada.y = 0;
                    GetComponent<Rigidbody2D>().velocity = velocidadParada;
              
              
                yield return new WaitForSeconds(0.5f);
                GameObject.Destroy(gameObject);         
        
            }
            if(Puntos) 
            {
                // The integer Range excludes its upper bound, so n covers every index of Objetos;
                // the array must hold at least one sprite.
                int n = UnityEngine.Random.Range(0, Objetos.Length);
                GetComponent<SpriteRenderer>().sprite = Objetos[n]; 
      
            }
    }

    /// <summary>
    /// Stays visible for 3 s, then toggles the renderer eight times at 0.1 s steps and destroys the
    /// object, about 3.8 s in total.
    /// </summary>
    public virtual IEnumerator Desaparecer()
    {    
          yield return new WaitForSeconds(3);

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

            yield return new WaitForSeconds(0.1f);

       GetComponent<Renderer>().enabled = true; 

            yield return new WaitForSeconds(0.1f);

        GameObject.Destroy(gameObject);
          
    }

    public virtual void OnCollisionEnter2D(Collision2D obj)
    {
        // Each collision starts its own run, so the earliest run destroys the object and the later
        // runs end with it.
        StartCoroutine(Desaparecer());
         
    }
}
