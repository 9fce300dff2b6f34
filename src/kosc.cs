/*
 * Handles a pickup touched by the hero or a "punkty" object, with its own tag choosing the effect.
 * Star, kociolek and diamenty add 1, 2 or 3 points through dodajPunkt and play their sound. woda
 * sets obecneZycie to 100. Each plays the explosion animation, and the object is not destroyed
 * here.
 */
using UnityEngine;

public class kosc : MonoBehaviour
{
    private LevelManager lvlMg;
    private BohaterAudio bohAudio;
    private Animator anim;
    private pasekPrzesowny pasekZycia;
    
    private bool zebrany;
	
    // Start is called before the first frame update
    void Start()
    {
	    lvlMg = FindObjectOfType<LevelManager>();
	    bohAudio = FindObjectOfType<BohaterAudio>();
	    pasekZycia = FindObjectOfType<pasekPrzesowny>();
	    anim = GetComponent<Animator>();
    }
    
	 private void OnTriggerEnter2D(Collider2D col)
    {
	    if(col.tag == "bohater" | col.tag == "punkty")
	    {
		    // Each branch sets zebrany, so only the first touch collects the item.
		    if(tag == "Star" && zebrany == false)
		    {
			    bohAudio.starAudio();
			    anim.SetBool("Wybuch", true);
				lvlMg.dodajPunkt(1);
				zebrany = true;
		    }
		    if(tag == "kociolek" && zebrany == false)
		    {
			    bohAudio.coinAudio();
			    anim.SetBool("Wybuch", true);
				lvlMg.dodajPunkt(2);
				zebrany = true;	
		    }
		    	if(tag == "diamenty" && zebrany == false)
		    {
			    bohAudio.diamentAudio();
			    anim.SetBool("Wybuch", true);
				lvlMg.dodajPunkt(3);
				zebrany = true;
		    }
		    	if(tag == "woda" && zebrany == false)
		    {
			    // woda uses the diamond sound.
			    bohAudio.diamentAudio();
			    anim.SetBool("Wybuch", true);
				pasekZycia.obecneZycie = 100;
				zebrany = true;
		    }
		    
	    }
    }
    
}
