using UnityEngine;

public class chmury : MonoBehaviour
{
	public GameObject[] chmura;
	private  int iloscChmur;
	public float spawnRate = 3;
	private int ktoryObiekt;
	private float nextSpawn;
	private float positionY;
	private Vector3 position;
	
    // Start is called before the first frame update
    void Start()
    {
        iloscChmur = chmura.Length;
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time > nextSpawn)
        {
	    	nextSpawn = Time.time + spawnRate;
			// The integer Random.Range excludes the maximum, so every chmura entry can be picked.
			// An empty array fails here.
			ktoryObiekt = Random.Range(0, iloscChmur);
	        positionY = Random.Range(2f, 7f);
	        // Clouds appear at x = 24 at a height between 2 and 7.
	        position = new Vector3(24f, positionY, 10f);
			Instantiate (chmura[ktoryObiekt], position, Quaternion.identity);
		}

        
    }
}
