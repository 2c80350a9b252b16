/*
 * Tints this object's sprite from a color index saved in PlayerPrefs; if poner is set, Start first
 * saves a random index.
 */
using UnityEngine;
using System.Collections;
public class Decorado : MonoBehaviour {
    public bool poner = false;
    public bool comprobar = false;

    public Color Colour;
    IEnumerator Start()
    {
        if (poner == true)
        {
        // Integer Random.Range excludes its upper bound, so the index is 1 to 6.
        PlayerPrefs.SetInt("Color",Random.Range(1, 7));
        yield return new WaitForSeconds(1);
        comprobar = true;
        }

    }
    void Update()
    {
        // With poner set, the tint stops updating one second after the new index is saved;
        // otherwise it tracks the saved value every frame.
        if(comprobar == false)
        {
            // An index outside 1 to 6 leaves Colour unchanged.
            if (PlayerPrefs.GetInt("Color") == 1) Colour = Color.white;
            if (PlayerPrefs.GetInt("Color") == 2) Colour = Color.blue;
            if (PlayerPrefs.GetInt("Color") == 3) Colour = Color.green;
            if (PlayerPrefs.GetInt("Color") == 4) Colour = Color.magenta;
            if (PlayerPrefs.GetInt("Color") == 5) Colour = Color.red;
            if (PlayerPrefs.GetInt("Color") == 6) Colour = Color.yellow;
            GetComponent<SpriteRenderer>().color = Colour;
        }

    }
}
