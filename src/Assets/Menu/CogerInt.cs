/*
 * Each frame, shows a saved PlayerPrefs integer in this object's GUIText, picking the key by which
 * flag is set.
 */
using UnityEngine;
public class CogerInt : MonoBehaviour {
public bool Continue = false;
public bool Score   = false;
public bool Vidas   = false;
public bool Tiempo  = false;

    void Update () {
        // If several flags are set, later checks overwrite earlier ones, so the last true flag
        // wins.
        if(Continue == true)GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt("Continues");
        if(Score == true)   GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt("Score");
        if(Vidas == true)   GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt("Vidas");
        if(Tiempo == true)  GetComponent<GUIText>().text = "" + PlayerPrefs.GetInt("CofreTiempo");   
    }
}
