/*
 * Controls the hero's jumping, dodging, sword and death, driven by calls from other scripts and by
 * its own collisions. While the hero is alive and has not won, Update pins it at x = −5 and lets
 * it move only vertically. Once dead and on the ground, it stops the level scroll and calls
 * GameOverF(1) after two seconds. bieg and dojscie release the x lock and push the hero right.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Bohater : MonoBehaviour
{

	private Animator anim;
	private bool naZiemi = true;
	private Rigidbody2D rgb;
	private float y;
	public int dann;
	public float jumpH;
	private LevelManager lvlMg;
	private BohaterAudio bohAudio;
	public PolygonCollider2D collMiecz; 
	public PolygonCollider2D collCienMiecza; 
	private bool trup;
	private bool win;
	
    // Start is called before the first frame update
    void Start()
    {
		lvlMg = FindObjectOfType<LevelManager>();
    	rgb = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();    	
		bohAudio = FindObjectOfType<BohaterAudio>();
		y = rgb.velocity.y;
		collCienMiecza.enabled = false;
		collMiecz.enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
	  	// Death is handled only after landing, so a hero killed in mid-air falls first.
	  	if(trup == true && naZiemi == true)
	  	{
		  	
		  	lvlMg.szybkoscPlanszy = 0;
		  	// The countdown starts once, on the first frame of the landed death.
		  	if(anim.GetBool("trup") == false)
		  	{
		  		anim.SetBool("trup", true);
		  		StartCoroutine(odliczanie());
		  	}
		  	
		  	// Turns the sword off so a dead hero can no longer hit anything.
		  	if(collMiecz.enabled == true)
		  	{
				  collMiecz.enabled = false;
				  }
				 
			  	
			  	  
		  		
		  	}
		  	
		  	// Setting win in bieg stops this block from pinning the hero again after it is
		  	// released.
		  	if(rgb.position.x > -5f && trup == false && win == false)
		  	{
			  	lvlMg.UkryjSterowanie(true);
			  	rgb.position = new Vector2(-5f, rgb.position.y);
			  	rgb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
			  	
			  	}
		  	
		  	
		  }

    private void OnTriggerEnter2D(Collider2D coll)
    {
 	 	// An obstacle only marks the hero dead here; Update does the rest.
 	 	if(coll.tag == "przeszkoda")
 	 	{
 	 		trup = true;
 	 		
 	 		}
 	 		
 	 	if(coll.tag == "wyrzutnia")
 	 	{
			// A launcher gives 1.5 times the jump velocity, so jumpH 10 becomes 15.
			rgb.velocity = new Vector2(rgb.velocity.x, jumpH * 1.5f);
			anim.SetBool("naZiemi", false);
 	 		 naZiemi = false;
			}
	}
	
	private void OnCollisionEnter2D(Collision2D other) {

		// Landing on an obstacle also counts as ground, which re-enables jump.
		if(other.gameObject.tag == "ziemia"|other.gameObject.tag == "przeszkoda")
		{
			naZiemi = true;
			anim.SetBool("naZiemi", true);

		}
		}

    
    public void jump()
    {
		// Allowing a jump only from the ground blocks double jumps; OnCollisionEnter2D sets
		// naZiemi again.
		if(naZiemi == true)
		{
			naZiemi = false;
			bohAudio.jumpSound();	
			rgb.velocity = new Vector2(rgb.velocity.x, jumpH);
			anim.SetBool("naZiemi", false);
			}
			

	}
	
	public void  run(bool isTrue)
	{
		anim.SetBool("bieg", isTrue);
		}
		

	public void bieg()
	{
		if(naZiemi == true)
		{
		anim.SetBool("bieg", true);
		win = true;
		Debug.Log(11);
		// The second assignment leaves only FreezeRotation, which drops the x freeze.
		rgb.constraints = RigidbodyConstraints2D.None;
		rgb.constraints = RigidbodyConstraints2D.FreezeRotation;
			
		rgb.velocity = new Vector2(10f, rgb.velocity.y);
  
			}

		}
		
	public void unik()
	{
			bohAudio.unikSound();	
		anim.SetBool("Unik", true);
		// Higher gravity pulls the hero down fast while dodging; unikkoniec sets it back to 3.
		rgb.gravityScale = 8;
		}
		
	public void unikkoniec()
	{
		rgb.gravityScale = 3;
		bohAudio.unikSoundKoniec();	
		anim.SetBool("Unik", false);
		}
		
	/// <summary>
	/// Unlike bieg, this leaves win unchanged.
	/// </summary>
	public void dojscie()
	{
		rgb.constraints = RigidbodyConstraints2D.None;
		rgb.constraints = RigidbodyConstraints2D.FreezeRotation;
			
		rgb.velocity = new Vector2(20f, rgb.velocity.y);
		}
		
		IEnumerator odliczanie()
		{
			yield return new WaitForSeconds(2f);
			lvlMg.GameOverF(1);
			}

		/// <summary>
		/// Flips the "miecz" animation flag and both sword colliders together, so they stay in
		/// step.
		/// </summary>
		public void miecz()
		{
			if(anim.GetBool("miecz") == true)
			{
				anim.SetBool("miecz", false);
				collCienMiecza.enabled = false;
				collMiecz.enabled = false;
			}else{
				anim.SetBool("miecz", true);
				collCienMiecza.enabled = true;
				collMiecz.enabled = true;	
				}
			}
			
		public void setTrup(bool isTrup)
		{
			trup = isTrup;
			}
	}
