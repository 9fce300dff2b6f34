using UnityEngine;

public class kosc : MonoBehaviour
{
    private LevelManager lvlMg;
    private BohaterAudio bohAudio;
    private Animator anim;
    private pasekPrzesowny pasekZycia;
    
    /// <summary>
    /// Latches after the first pickup so one item never scores twice.
    /// </summary>
    private bool ilosc;
	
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
	    // Reacts to the hero and to objects tagged punkty.
	    if(col.tag == "bohater" | col.tag == "punkty")
	    {
		    if(tag == "Star" && ilosc == false)
		    {
			    bohAudio.starAudio();
			    anim.SetBool("Wybuch", true);
				// Star gives 1 point, kociolek 2 and diamenty 3. Woda restores life to 100 instead
				// of scoring.
				lvlMg.dodajPunkt(1);
				ilosc = true;
		    }
		    if(tag == "kociolek" && ilosc == false)
		    {
			    bohAudio.coinAudio();
			    anim.SetBool("Wybuch", true);
				lvlMg.dodajPunkt(2);
				ilosc = true;	
		    }
		    	if(tag == "diamenty" && ilosc == false)
		    {
			    bohAudio.diamentAudio();
			    anim.SetBool("Wybuch", true);
				lvlMg.dodajPunkt(3);
				ilosc = true;
		    }
		    	if(tag == "woda" && ilosc == false)
		    {
			    bohAudio.diamentAudio();
			    anim.SetBool("Wybuch", true);
				pasekZycia.obecneZycie = 100;
				ilosc = true;
		    }
		    
	    }
    }
    
}
