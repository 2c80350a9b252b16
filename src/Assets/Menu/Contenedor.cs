/*
 * Destroys a container when it is hit and, unless Nada is true, spawns one randomly chosen prefab
 * from Objetos in its place. DisparoPang shots trigger this by sending the Golpe message.
 */
using UnityEngine;
using System.Collections;

public class Contenedor: MonoBehaviour {
    GameObject clone;
    public bool Nada = true;
    public GameObject[] Objetos;

    public Sprite gris;
    public Sprite azul;
    public Sprite verde;
    public Sprite rosa;
    public Sprite rojo;
    public Sprite amarillo;
    public bool comprobar = false;
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        comprobar = true;
    }

    void Golpe () {
        GetComponent<Collider2D>().enabled = false;
        GetComponent<Renderer>().enabled = false;
            if(Nada == false)
            {
            // Integer Random.Range excludes its upper bound, so i runs from 0 to Objetos.Length -
            // 1. The clone is then reset to identity rotation at z = 0.
            int i = Random.Range (0, Objetos.Length);
            clone = (GameObject)Instantiate (Objetos [i], transform.position, transform.rotation);
            clone.transform.rotation = new Quaternion (0, 0, 0, 1);
            clone.transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
            }
    Destroy (gameObject);
    }

    void Update () {
    }
}
