/*
 * Turns the rhythm of Click calls into a running speed. A gap shorter than one second between two
 * clicks raises speedRun above 1 and starts the hero's run animation. If no click comes within
 * opoznienie seconds, the gap resets and running stops.
 */
using UnityEngine;

public class Bieg : MonoBehaviour
{

	private float timeFirstClick;
	private float nextClick;
	private float daley = 1;
	private float czasReset;
	private float opoznienie = 0.2f;
	public float speedRun;
	private Bohater boh;

    // Start is called before the first frame update
    void Start()
    {
    	boh = FindObjectOfType<Bohater>();
        speedRun = 1f;
        
    }

    // Update is called once per frame
    void Update()
    {
		if(czasReset < Time.time)
		{
			daley = 1;
			boh.run(false);
		}

		if(daley < 1f)
		{
			// Clicks 0.4 s apart give daley 0.4, so speedRun = (0.4 − 1) × −2 = 1.2. Gaps close to
			// zero push it towards 2.
			speedRun = (daley - 1) * (-2);
			boh.run(true);
			}
			else
			{
				speedRun = 1;
			}

    }


	public void Click()
	{
		// The first click only records a time, because a speed needs the gap between two clicks.
		if(timeFirstClick == 0)
		{
			timeFirstClick = Time.time;
			}else{
			
			nextClick = Time.time;
			daley = nextClick - timeFirstClick;
			
			timeFirstClick = nextClick;
			czasReset = Time.time + opoznienie;
			
			
			}
		}
		
	public float GetSpeedRun()
	{
		return speedRun;
		}
}
