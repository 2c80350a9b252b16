using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class Pez : MonoBehaviour
{
    Boolean Activo = new Boolean();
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
        
            Boolean verdadero = (Boolean)(true);
            if( Activo == verdadero) 
            {
                (GetComponent<Collider2D>()).enabled = false;
                GetComponent<Rigidbody2D>().drag = (float)(10000000);

                WaitForSeconds espera1 = new WaitForSeconds((float)(0.1f)); 
            yield return espera1; 

                GetComponent<Renderer>().enabled = ( false);


            WaitForSeconds espera2 = new WaitForSeconds((float)(0.1f)); 
            yield return espera2; 

                GetComponent<Renderer>().enabled = ( true);  


            WaitForSeconds espera3 = new WaitForSeconds((float)(0.1f)); 
            yield return espera3; 

                GetComponent<Renderer>().enabled = ( false);  


            WaitForSeconds espera4 = new WaitForSeconds((float)(0.1f)); 
            yield return espera4; 

                GetComponent<Renderer>().enabled = ( true);  


            WaitForSeconds espera5 = new WaitForSeconds((float)(0.1f)); 
            yield return espera5; 

                GetComponent<Renderer>().enabled = ( false);  


            WaitForSeconds espera6 = new WaitForSeconds((float)(0.1f)); 
            yield return espera6; 

                GetComponent<Renderer>().enabled = ( true);


            WaitForSeconds espera7 = new WaitForSeconds((float)(0.1f)); 
            yield return espera7; 

                GetComponent<Renderer>().enabled = ( false);  

                clone = (GameObject)(GameObject.Instantiate((GameObject)((GameObject)(UnityEngine.Resources.Load("Explosion", (Type)typeof(GameObject))))));

            clone.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);

           GameObject.Destroy(gameObject);
                
        }
    }
    public virtual void Start()
    {
        GetComponent<Rigidbody2D>().drag =  (float)0;
     
            float velocidadInicialX = x;
         
                Vector2 velocidadX = GetComponent<Rigidbody2D>().velocity;
                float nuevaX = velocidadInicialX;
                velocidadX.x = nuevaX;
                Vector2 velocidadXAsignada = GetComponent<Rigidbody2D>().velocity = velocidadX;
         
        
            float velocidadInicialY = y;
         
                Vector2 velocidadY = GetComponent<Rigidbody2D>().velocity;
                float nuevaY = velocidadInicialY;
                velocidadY.y = nuevaY;
                Vector2 velocidadYAsignada = GetComponent<Rigidbody2D>().velocity = velocidadY;
          
        Activo = false;
    }
     
    public virtual void OnTriggerEnter2D(Collider2D obj)
    {
        if(((UnityEngine.Object)(obj.gameObject)).name ==  "Congelar")
        {
            guardar = GetComponent<Rigidbody2D>().velocity .x;
            guardary = GetComponent<Rigidbody2D>().velocity.y;
            GetComponent<Rigidbody2D>().drag = (float)(10000000);
        }
    }
    public virtual void OnTriggerExit2D(Collider2D obj)
    {
        if(((UnityEngine.Object)(obj.gameObject)).name ==  "Congelar")
        {
            GetComponent<Rigidbody2D>().drag =  (float)(0);
            float guardadaX = guardar;
          
                Vector2 velocidadX = GetComponent<Rigidbody2D>().velocity;
                float nuevaX = guardadaX;
                velocidadX.x = nuevaX;
                Vector2 velocidadXAsignada = GetComponent<Rigidbody2D>().velocity = velocidadX;
           
           
             float guardadaY = guardary;
         
                Vector2 velocidadY = GetComponent<Rigidbody2D>().velocity;
                float nuevaY = guardadaY;
                velocidadY.y = nuevaY;
                Vector2 velocidadYAsignada = GetComponent<Rigidbody2D>().velocity = velocidadY;
             
        }
    }
    public virtual void FixedUpdate()
    {
            counter2 += Time.deltaTime;
     
            if( counter2 < 1)
            if( GetComponent<Rigidbody2D>().velocity.x < 0)
                ((SpriteRenderer) (Component) GetComponent(typeof(SpriteRenderer))).sprite =  (Sprite) I1;
               
            if( counter2 < 1)
            if( GetComponent<Rigidbody2D>().velocity.x > 0)
                ((SpriteRenderer) (Component) GetComponent(typeof(SpriteRenderer))).sprite =  (Sprite) D1;



            if( counter2 > 1)
            if( counter2 < 2)
            if( GetComponent<Rigidbody2D>().velocity.x < 0)
                ((SpriteRenderer) (Component) GetComponent(typeof(SpriteRenderer))).sprite =  (Sprite) I2;
               
            if( counter2 > 1)
            if( counter2 < 2)
            if( GetComponent<Rigidbody2D>().velocity.x > 0)
                ((SpriteRenderer) (Component) GetComponent(typeof(SpriteRenderer))).sprite =  (Sprite) D2;
        

            if( counter2 > 2)
            counter2 = 0;


            counter += Time.deltaTime;
            if( counter < 1) Activo = false;
            if( counter > 1) Activo = true;


            Movimiento = GetComponent<Rigidbody2D>().velocity;

            if( ((UnityEngine.Component)(this)).transform.position.y < -20)
            GameObject.Destroy(gameObject);
       
            if( ((UnityEngine.Component)(this)).transform.position.y > 20)
            GameObject.Destroy(gameObject);
       
            if( ((UnityEngine.Component)(this)).transform.position.x > 20)
            GameObject.Destroy(gameObject);
       
            if( ((UnityEngine.Component)(this)).transform.position.x < -20)
            GameObject.Destroy(gameObject);
       
    }
  
    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        Boolean verdadero = (Boolean)(true);
        if( Activo == verdadero)
            if( coll.gameObject.tag == "bola") 
                (coll.transform).SendMessage("Golpe");
            
            if( coll.gameObject.tag == "decorado")
            {
             if( ((UnityEngine.Component)(this)).transform.position.x > 0)
             GetComponent<Rigidbody2D>().velocity = (Vector2)(new Vector2((float)((UnityEngine.Random.Range((float)(-5.1f), (float)(-2.1f)))), (float)((UnityEngine.Random.Range((float)(3.1f), (float)(7.1f)))))); 

             if( ((UnityEngine.Component)(this)).transform.position.x < 0)
             GetComponent<Rigidbody2D>().velocity = (Vector2)(new Vector2((float)((UnityEngine.Random.Range((float)(5.1f), (float)(2.1f)))), (float)((UnityEngine.Random.Range((float)(3.1f), (float)(7.1f)))))); 
            }
            else
           
                GetComponent<Rigidbody2D>().velocity =  (Vector2)(new Vector2((float)(UnityEngine.Random.Range((float)(-5.1f), (float)(5.1f)))  , (float)(UnityEngine.Random.Range((float)(3.1f), (float)(7.1f)))  )  ) ; 
           
    }
}
