/*
 * Counts down a static timer each frame and shows it in the falta text; while the timer is
 * positive, layers 8 and 9 ignore collisions and the object sits at y 0.
 */
using UnityEngine;
public class Congelar : MonoBehaviour {
public GameObject falta;
public float time;
public static float tiempo;
public static bool Activo;

     void Start () {
        Activo = false;
        tiempo = 0;
    }
    void Update () {
        falta.GetComponent<GUIText>().text = tiempo.ToString("f1") + "s";
        time = tiempo;
        if(tiempo > 0)
        {
        Physics2D.IgnoreLayerCollision(8, 9, true);
        tiempo -= Time.deltaTime;
        var pos = transform.position;
        pos.y = 0;
        transform.position = pos;
        }
        // Runs in the frame where the decrement goes below zero, so collisions, audio and the y 12
        // position are restored at once.
        if(tiempo < 0)
        {
        Activo = false;
        GetComponent<AudioSource>().Stop();
        tiempo = 0;
        Physics2D.IgnoreLayerCollision(8, 9, false);
        var pos = transform.position;
        pos.y = 12;
        transform.position = pos;
        }

    }
     public void Sonido () {
        // Activo keeps a second call from restarting the sound.
        if(Activo == false)
        {
        GetComponent<AudioSource>().Play();
        Activo = true;
        } 
    }
}
