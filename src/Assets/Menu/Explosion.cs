/*
 * Plays a sprite animation from up to fifteen Sprite fields, moving to the next field every tiempo
 * seconds inside the Start coroutine. Without Loop, the sequence plays once and the object
 * destroys itself at the first empty field or after the last one. With Loop, the coroutine cycles
 * through all fifteen slots, skipping empty ones but still waiting for them. It checks Loop again
 * at the end of each cycle.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour {
    public bool Loop = false;
    public float tiempo;
    public Sprite uno = null;
    public Sprite dos = null;
    public Sprite tres = null;
    public Sprite cuatro = null;
    public Sprite cinco = null;
    public Sprite seis = null;
    public Sprite siete = null;
    public Sprite ocho = null;
    public Sprite nueve = null;
    public Sprite diez = null;
    public Sprite once = null;
    public Sprite doce = null;
    public Sprite trece = null;
    public Sprite catorce = null;
    public Sprite quince = null;

	/// <summary>
	/// The coroutine starts with the object, and Unity does not resume it after the object is
	/// destroyed, so no later frames are set once a Destroy takes effect.
	/// </summary>
	IEnumerator Start () {
        if (Loop == false )
        {
            // One-shot example with tiempo 0.1 and only uno to cinco assigned: the five frames
            // appear from 0.1 s to 0.5 s. At 0.6 s seis is null, so the object is destroyed
            // instead of changing sprite.
            yield return new WaitForSeconds(tiempo);
            if(uno != null) GetComponent<SpriteRenderer>().sprite = uno;
            else Destroy(gameObject);     

            yield return new WaitForSeconds(tiempo);
            if(dos != null) GetComponent<SpriteRenderer>().sprite = dos;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(tres != null) GetComponent<SpriteRenderer>().sprite = tres;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(cuatro != null) GetComponent<SpriteRenderer>().sprite = cuatro;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(cinco != null) GetComponent<SpriteRenderer>().sprite = cinco;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(seis != null) GetComponent<SpriteRenderer>().sprite = seis;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(siete != null) GetComponent<SpriteRenderer>().sprite = siete;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(ocho != null) GetComponent<SpriteRenderer>().sprite = ocho;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(nueve != null) GetComponent<SpriteRenderer>().sprite = nueve;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(diez != null) GetComponent<SpriteRenderer>().sprite = diez;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(once != null) GetComponent<SpriteRenderer>().sprite = once;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(doce != null) GetComponent<SpriteRenderer>().sprite = doce;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(trece != null) GetComponent<SpriteRenderer>().sprite = trece;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(catorce != null) GetComponent<SpriteRenderer>().sprite = catorce;
            else Destroy(gameObject);   

            yield return new WaitForSeconds(tiempo);
            if(quince != null) GetComponent<SpriteRenderer>().sprite = quince;
            else Destroy(gameObject);   
            // Ends one-shot playback right after the fifteenth slot, whether or not quince was
            // assigned.
            Destroy(gameObject);
        }

        // In loop playback an empty slot sets nothing but still costs a wait, so the previous
        // frame stays up longer. With tiempo 0.1 and only uno to cuatro set, a cycle lasts 1.5 s
        // and cuatro stays visible from 0.4 s to 1.6 s, 1.2 s in all.
        while(true)
        {

            yield return new WaitForSeconds(tiempo); 
            if(uno != null) GetComponent<SpriteRenderer>().sprite = uno;
            yield return new WaitForSeconds(tiempo);
            if(dos != null) GetComponent<SpriteRenderer>().sprite = dos;
            yield return new WaitForSeconds(tiempo);
            if(tres != null) GetComponent<SpriteRenderer>().sprite = tres;
            yield return new WaitForSeconds(tiempo);
            if(cuatro != null) GetComponent<SpriteRenderer>().sprite = cuatro;
            yield return new WaitForSeconds(tiempo);
            if(cinco != null) GetComponent<SpriteRenderer>().sprite = cinco;
            yield return new WaitForSeconds(tiempo);
            if(seis != null) GetComponent<SpriteRenderer>().sprite = seis;
            yield return new WaitForSeconds(tiempo);
            if(siete != null) GetComponent<SpriteRenderer>().sprite = siete;
            yield return new WaitForSeconds(tiempo);
            if(ocho != null) GetComponent<SpriteRenderer>().sprite = ocho;
            yield return new WaitForSeconds(tiempo);
            if(nueve != null) GetComponent<SpriteRenderer>().sprite = nueve;
            yield return new WaitForSeconds(tiempo);
            if(diez != null) GetComponent<SpriteRenderer>().sprite = diez;
            yield return new WaitForSeconds(tiempo);
            if(once != null) GetComponent<SpriteRenderer>().sprite = once;
            yield return new WaitForSeconds(tiempo);
            if(doce != null) GetComponent<SpriteRenderer>().sprite = doce;
            yield return new WaitForSeconds(tiempo);
            if(trece != null) GetComponent<SpriteRenderer>().sprite = trece;
            yield return new WaitForSeconds(tiempo);
            if(catorce != null) GetComponent<SpriteRenderer>().sprite = catorce;
            yield return new WaitForSeconds(tiempo);
            if(quince != null) GetComponent<SpriteRenderer>().sprite = quince;
            
            // Loop is read once per full cycle, so clearing it at run time stops the animation
            // after the current cycle. The last shown sprite stays in place and the object is not
            // destroyed.
            if (Loop == false) {break;}
        }

	}
}
