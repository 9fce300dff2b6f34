/*
 * Moves a hazard. Its horizontal speed is moveSpeed times the level speed times the player's run
 * speed. Vertically it bounces at 1 unit/s between random limits around its start height. Touching
 * the hero or a "punkty" object flashes the background, kills the hero and removes the hazard
 * after 2 s. A sword hit instead spawns a random item from punkty and removes the hazard at once;
 * firstShot lets only one outcome happen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KulaMove : MonoBehaviour
{
    public float moveSpeed;
    private float totalSpeed;
    public float maxHeigth;
    private float randHeigth;
    private float heigth;
    private float wigth;
    private float heigthStart;
    private float newHeigth = 1;
    private bool firstShot;
    private float runSpeed = 1;
    private float levelSpeed;
    private Rigidbody2D rgb;
    private LevelManager lvlMg;
    private Bieg run;
    private KolorWybuch kolorTla;
    private Bohater boh;
	public GameObject[] punkty;
	private int iloscPunktow;
	private BoxCollider2D boxCol;
	private Animator anim;
	private Collider2D coll;
	
    // Start is called before the first frame update
    void Start()
    {
        lvlMg = FindObjectOfType<LevelManager>();
        rgb = GetComponent<Rigidbody2D>();
        run = FindObjectOfType<Bieg>();
        boh = FindObjectOfType<Bohater>();
        kolorTla = FindObjectOfType<KolorWybuch>();
        heigthStart = transform.position.y;
        anim = GetComponent<Animator>();
        coll = GetComponent<Collider2D>();
		iloscPunktow = punkty.Length;
		boxCol = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        Poruszanie();
        
    }

	private void Move()
	{
	    
        // randHeigth starts at 0, so on the first frame it turns downward and picks a new range.
        // With a start y of 2 and randHeigth 1.5, it falls to 0.5 or lower and then turns up.
        // Every turn draws a new randHeigth, so the limits change each time.
        if(heigth >= heigthStart + randHeigth)
	    {
		    newHeigth = -1;
		    LosowanieWysokosci();
		} else if (heigth <= heigthStart - randHeigth)
		{
			newHeigth = 1;
			LosowanieWysokosci();
			}
	    
    }
	private void Poruszanie()
		{
		heigth = transform.position.y;
        wigth = transform.position.x;
        // levelSpeed and runSpeed are read after the velocity is set, so each frame uses the
        // previous frame's values. On the first frame levelSpeed is 0, so there is no horizontal
        // motion.
        totalSpeed = moveSpeed * levelSpeed * runSpeed;
        rgb.velocity = new Vector2(totalSpeed, newHeigth);
		levelSpeed = lvlMg.getSpeedLevel();
        runSpeed = run.GetSpeedRun();
		Move();
		}
    
		private void LosowanieWysokosci()
    {
	    randHeigth = Random.Range(0f, maxHeigth);
	}
	
	private int PunktyLosowanie()
	{
		// The integer Random.Range excludes its maximum, giving an index from 0 to Length − 1.
		return Random.Range(0, iloscPunktow);
		}
    private void OnTriggerEnter2D(Collider2D col)
    {
	    // Uses the position recorded by the last Poruszanie call.
	    Vector2 pos = new Vector2(wigth, heigth);
	    if(col.tag == "bohater"|col.tag == "punkty")
	    {
		    if(firstShot == false)
		    {
			    kolorTla.Wybuch();
				anim.SetBool("wybuchWielki", true);
				boh.setTrup(true);
				firstShot = true;
				StartCoroutine(Odliczanie());
				// Returning here skips the sword check for the same contact.
				return;
		    }
	    }
	    
	    if(col.tag == "miecz")
	    {
		    if(firstShot == false)
		    {
			    
			    boxCol.enabled = false;
			    anim.SetBool("wybuch", true);
			    Instantiate(punkty[PunktyLosowanie()], pos, Quaternion.identity);
			    firstShot = true;
			    Destroy(gameObject);
				
		    }
		}
		
	}
	
	IEnumerator Odliczanie()
		{
			yield return new WaitForSeconds(2f);
			Destroy(gameObject);
			}
}
