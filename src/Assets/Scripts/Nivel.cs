/*
 * Drives one level-select button. On start it shows up to three saved stars under the button and
 * dims the button unless saved progress reaches its level. Each frame after that, a short tap on
 * the button loads that level's scene, or shows Cartel when no lives remain. Start must run first,
 * because Update relies on numero and nivel as Start sets them. The tap is tracked across frames
 * through Tocado and counter.
 */
using System;
using UnityEngine;

[Serializable]
public class Nivel : MonoBehaviour
{
    public int numero;
    public int nivel;
    public float counter;
    public Boolean Tocado;
    /// <summary>
    /// Star instances spawned in Start; each stays null when its PlayerPrefs key is missing.
    /// </summary>
    private GameObject clone1;
    private GameObject clone2;
    private GameObject clone3;
    public GameObject Cartel;
 
    public virtual void Start()
    {
            // A key of the form name plus -1, -2 or -3 only has to exist, and its stored value is
            // never read; the three stars sit 0.04 apart in a row 0.065 below the button, at z 3.
            if (PlayerPrefs.HasKey( gameObject.name + "-1")  )
            {
                clone1 = (GameObject)Instantiate(Resources.Load("Estrella", typeof(GameObject)));
        
                clone1.transform.parent = gameObject.transform;
                clone1.transform.position = new Vector3(transform.position.x - 0.04f , transform.position.y - 0.065f, 3);   
            }

            if (PlayerPrefs.HasKey( gameObject.name + "-2")  )
            {
                clone2 = (GameObject)Instantiate(Resources.Load("Estrella", typeof(GameObject)));
        
                clone2.transform.parent = gameObject.transform;
                clone2.transform.position = new Vector3(transform.position.x, transform.position.y - 0.065f, 3);   
            }
            if (PlayerPrefs.HasKey( gameObject.name + "-3")  )
            {
            
                clone3 = (GameObject)Instantiate(Resources.Load("Estrella", typeof(GameObject)));
        
                clone3.transform.parent = gameObject.transform;
                clone3.transform.position = new Vector3( transform.position.x + 0.04f, transform.position.y - 0.065f, 3);
            }
            
            
            // Progress starts at level 1 when nothing is saved, so the button named 1 is unlocked
            // on a fresh install.
            if(!PlayerPrefs.HasKey("Nivel")) PlayerPrefs.SetInt ("Nivel", 1);
          
                // The object's name must be a whole number such as 5; Int32.Parse throws otherwise
                // and the rest of Start does not run.
                nivel = Int32.Parse( gameObject.name );
              
                numero = PlayerPrefs.GetInt("Nivel");
            
            // Example: with saved Nivel 3, button 2 gets full alpha and button 5 gets alpha 0.1.
            if( numero >= nivel)    
            {
             
                Color colorVisible = GetComponent<GUITexture>().color;
                colorVisible.a = 1;
                GetComponent<GUITexture>().color = colorVisible;
              
               
            }
            if( numero < nivel)     
            {
                Color colorBloqueado = GetComponent<GUITexture>().color;
                colorBloqueado.a = 0.1f;
                GetComponent<GUITexture>().color = colorBloqueado;
          
                 
               
             
            }
    }
     
    public virtual void Update()
    {
            // Locked buttons ignore touches entirely.
            if(numero >= nivel)
            {
                if (Input.touchCount == 0)
                {
                    // With no finger down, counter holds how long the last press lasted, since it
                    // only grows while touches exist.
                    if(Tocado == false)counter =0; 
                    if( Tocado == true) 
                    {
                        // A press shorter than 0.2 s counts as a tap. The else pairs with the
                        // lives check, so a tap with Vidas at 0 or below raises Cartel instead of
                        // loading; a missing Vidas key reads as 0.
                        if(counter < 0.2f) if(PlayerPrefs.GetInt("Vidas") > 0) 
                        {
                           print (PlayerPrefs.GetInt("Vidas"));              

                             {
                               Application.LoadLevel(nivel.ToString());
                             }
                        }
                        else
                        { 
                            {
                                print ("Activar Cartel");
                                Cartel.SetActive(true);

                                Tocado = false;
                             }
                         }
                     
                        // Example: a 0.35 s hold leaves counter at 0.35, so no scene loads and the
                        // press is discarded.
                        if(counter >= 0.2f)
                        {
                            counter = 0;
                            Tocado = false;
                         }
                     }
                 }
                     if( Input.touchCount > 0) 
                     {
                     // Counter grows once per frame while any finger is down, even one outside
                     // this button.
                     counter += Time.deltaTime;
                        for(int n = 0; n < Input.touchCount;n += 1) 
                        {
                          Touch touch =  Input.GetTouch(n);
                            if(touch.phase == TouchPhase.Began)
                            {
                                // Only the began phase over this button arms Tocado, and not while
                                // Cartel is active, so the popup blocks new level taps.
                                if(GetComponent<GUITexture>().HitTest( touch.position) && Cartel.activeInHierarchy == false)
                            
                                  Tocado = true;
                      
                            }
                     }
               }
           
            
            }
    }
}
