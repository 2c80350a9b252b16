/*
 * Loads the scene named in nivel when a touch begins over this object's GUITexture, checking every
 * active touch; all input is ignored while the "Explicacion" preference key exists.
 */
using System;
using UnityEngine;

[Serializable]
public class Retry : MonoBehaviour
{
    public string nivel = String.Empty;

    public void Update ()
    {
        if (PlayerPrefs.HasKey("Explicacion"))
        return;
        if(Input.touchCount > 0)
        {
            for (var i = 0; i < Input.touchCount; i++)
            {
                var touch = Input.GetTouch (i);
                if (touch.phase == TouchPhase.Began)
                    if(GetComponent<GUITexture>().HitTest(touch.position))
                    Application.LoadLevel(nivel);
            }
        }
    }
}
