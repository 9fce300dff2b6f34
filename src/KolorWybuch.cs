/*
 * Flashes the background sprite. Each Wybuch call moves green and blue together between 1 and 0.5,
 * so the colour alternates between white and reddish. Each call also schedules the next one 0.1 s
 * later, so once started the flashing keeps going.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KolorWybuch : MonoBehaviour
{
    private SpriteRenderer kolorTla;
    private float colorB = 1;
    private float colorG = 1;

    // Start is called before the first frame update
    void Start()
    {
        
	kolorTla = GetComponent<SpriteRenderer>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void Wybuch()
    {
	    // colorB goes 1 → 0.5 → 1, so the two branches take turns on each call.
	    if(colorB >=1){
	    
	    colorB = colorB - 0.5f;
	    colorG = colorG - 0.5f;
	    kolorTla.color = new Color (1f, colorG, colorB);
	    
	    StartCoroutine(Odliczanie());
		}else{
		Debug.Log("Else");	
		colorB = colorB + 0.5f;
	    colorG = colorG + 0.5f;
	    kolorTla.color = new Color (1f, colorG, colorB);
	    
	    StartCoroutine(Odliczanie());
		}
	}
	
	IEnumerator Odliczanie()
		{
			yield return new WaitForSeconds(0.1f);
			Wybuch();
	}
}
