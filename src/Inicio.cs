/*
 * Animates this object's sprite. Unless Mapa is set, Start plays a timed intro sequence, then
 * enables Fondo, disables Fondo2 and zeroes counter, after which Update alternates D1 and D2 on a
 * timer. With Mapa set, only the timer loop runs, alternating normal and ganar.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Inicio : MonoBehaviour 
{
    public Sprite ganar;
    public Sprite susto;
    public Sprite normal ;
    public Sprite D1;
    public Sprite D2;
    public Sprite I1;
    public float v;
    public float counter;
    public GameObject Fondo;
    public GameObject Fondo2;
    public Boolean Mapa;

	public virtual IEnumerator Start() {
	if (!Mapa)
	{
        // At 10 the counter is past both the 5 cap and the below-4 reset, so Update does not
        // advance it until the intro sets it back to 0.
        counter = 10;
		GetComponent<SpriteRenderer>().sprite = normal;
		yield return new WaitForSeconds(0.5f);
		
		GetComponent<SpriteRenderer>().sprite = ganar;
		yield return new WaitForSeconds(0.5f);
		
		GetComponent<SpriteRenderer>().sprite = normal;
		yield return new WaitForSeconds(0.5f);
		
		GetComponent<SpriteRenderer>().sprite = ganar;
		yield return new WaitForSeconds(0.5f);
		
		GetComponent<SpriteRenderer>().sprite = normal;
		yield return new WaitForSeconds(0.5f);
		
        GetComponent<SpriteRenderer>().sprite = I1;
        yield return new WaitForSeconds(0.2f);
		
		GetComponent<SpriteRenderer>().sprite = susto;
		yield return new WaitForSeconds(1);
	    
        Fondo.SetActive(true);
        Fondo2.SetActive(false);
		
        counter = 0;
	}
	if (Mapa) counter = 0;
	}
	
virtual public void Update()
{
if (!Mapa)
{
if(counter < 5)counter += Time.deltaTime;
if (counter < v)GetComponent<SpriteRenderer>().sprite = D1;

if (counter > v && counter < 2*v)
{
GetComponent<SpriteRenderer>().sprite = D2;
}
// Example with v = 0.3: the first sprite shows until 0.3 s, the second until 0.6 s, then the
// counter resets. If 2v is 4 or more, this reset never fires and the counter stops at 5.
if (counter > (2*v) && counter < 4) counter = 0;
}
if (Mapa) {
if(counter < 5)counter += Time.deltaTime;
if (counter < v)GetComponent<SpriteRenderer>().sprite = normal;

if (counter > v && counter < 2*v)
{
GetComponent<SpriteRenderer>().sprite = ganar;
}
if (counter > (2*v) && counter < 4) counter = 0;
}
}

public virtual void Main() {
}
}
