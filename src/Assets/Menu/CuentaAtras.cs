/*
 * Shows a three, two, one, go countdown by enabling each object for one second in turn, then
 * destroys this object, leaving go active.
 */
using UnityEngine;
using System.Collections;

public class CuentaAtras : MonoBehaviour {
    public GameObject uno;
    public GameObject dos;
    public GameObject tres;
    public GameObject go;

IEnumerator Start()
    {
    tres.SetActive(true);
    yield return new WaitForSeconds(1);
    tres.SetActive(false);
    dos.SetActive(true);
    yield return new WaitForSeconds(1);
    dos.SetActive(false);
    uno.SetActive(true);
    yield return new WaitForSeconds(1);
    uno.SetActive(false);
    go.SetActive(true);
    yield return new WaitForSeconds(1);
    Destroy(gameObject);
    }
}
