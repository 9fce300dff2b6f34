/*
 * Fades out a points text. Start hides it and freezes its body; from the first Update the Y axis
 * is freed so physics can move it, and the object destroys itself above y = 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TekstZebranePunkty : MonoBehaviour
{
    Renderer rend;
    float war = 1;
    Color colorA;
    LevelManager lvlMg;
    Rigidbody2D rgb;
    // Start is called before the first frame update
    void Start()
    {
        rgb = GetComponent<Rigidbody2D>();
        rend = GetComponent<Renderer>();
        lvlMg = FindObjectOfType<LevelManager>();
        colorA = rend.material.color;
        colorA.a = 0;
        rend.material.color = colorA;
        rgb.constraints = RigidbodyConstraints2D.FreezeRotation |  RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
        
    }

    // Update is called once per frame
    void Update()
    {
        rgb.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX;
        colorA.a = 1;
        rend.material.color = colorA;
        Gwiazdki();
        if (transform.position.y > 2)
        {
            Destroy(gameObject);
        }
     
        
    }

   
    public void Gwiazdki()
    {
        // Replaces the alpha of 1 that Update just set with the shared fade value war, so the
        // visible alpha is war.
        colorA.a = war;
        rend.material.color = colorA;
        // Gwiazdki runs every frame, so a new coroutine starts each frame. Each one takes 0.02 off
        // war at once and again every two seconds, so war reaches about zero after roughly 50
        // frames.
        StartCoroutine(sciemnianie());
    }

    IEnumerator sciemnianie()
    {
        while (war > 0)
        {
            war -= 0.02f;
            yield return 0; // czeka jedną klatkę
            yield return new WaitForSeconds(2);
        }

    }


}
