using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Objeto : MonoBehaviour
{
    public Sprite[] Objetos;
    public Boolean Puntos2 = new Boolean();
    public Boolean Puntos = new Boolean();
 
    public virtual IEnumerator Start()
    {
       
            Boolean verdadero = (Boolean)(true);
         if( Puntos2 == verdadero) 
            {
                float subida = 0.5f;
              
                     Vector2 velocidadSubida = GetComponent<Rigidbody2D>().velocity;
                    float nuevaSubida = subida;
                    velocidadSubida.y = nuevaSubida;
                    Vector2 velocidadSubidaAsignada = GetComponent<Rigidbody2D>().velocity = velocidadSubida;
              
              
                     WaitForSeconds esperaSubida = new WaitForSeconds((float)(1)); 
            yield return esperaSubida;
                int parada = 0;
          
                    Vector2 velocidadParada = GetComponent<Rigidbody2D>().velocity;
                    float nuevaParada = parada;
                    velocidadParada.y = nuevaParada;
                    Vector2 velocidadParadaAsignada = GetComponent<Rigidbody2D>().velocity = velocidadParada;
              
              
                WaitForSeconds esperaFinal = new WaitForSeconds(0.5f); 
                yield return esperaFinal;
                GameObject.Destroy(gameObject);         
        
            }
            if(Puntos == verdadero) 
            {
                int n =( UnityEngine.Random.Range(0, Objetos.Length));
                ((SpriteRenderer)(Component) GetComponent(typeof(SpriteRenderer))).sprite = (Sprite)Objetos[n]; 
      
            }
    }

    public virtual IEnumerator Desaparecer()
    {    
          WaitForSeconds espera1 = new WaitForSeconds((float)(3)); 
            yield return espera1; 

       GetComponent<Renderer>().enabled = ( false);

         WaitForSeconds espera2 = new WaitForSeconds(0.1f); 
            yield return espera2; 

       GetComponent<Renderer>().enabled = ( true); 

            WaitForSeconds espera3 = new WaitForSeconds(0.1f); 
            yield return espera3; 

       GetComponent<Renderer>().enabled = ( false);

            WaitForSeconds espera4 = new WaitForSeconds(0.1f); 
            yield return espera4; 

       GetComponent<Renderer>().enabled = ( true); 

            WaitForSeconds espera5 = new WaitForSeconds(0.1f); 
            yield return espera5; 

       GetComponent<Renderer>().enabled = ( false);

            WaitForSeconds espera6 = new WaitForSeconds(0.1f); 
            yield return espera6; 

       GetComponent<Renderer>().enabled = ( true);

            WaitForSeconds espera7 = new WaitForSeconds(0.1f); 
            yield return espera7; 

       GetComponent<Renderer>().enabled = ( false);

            WaitForSeconds espera8 = new WaitForSeconds(0.1f); 
            yield return espera8; 

       GetComponent<Renderer>().enabled = ( true); 

            WaitForSeconds espera9 = new WaitForSeconds(0.1f); 
            yield return espera9; 

        GameObject.Destroy(gameObject);
          
    }

    public virtual void OnCollisionEnter2D(Collision2D obj)
    {
        StartCoroutine(Desaparecer());
         
    }
}
