using UnityEngine;

/// <summary>
/// Spawns a random decoration every spawnRate seconds, never picking the same prefab twice in a
/// row.
/// </summary>
public class PowtarzanieGor : MonoBehaviour
{


    public GameObject[] obiekt;
    private int iloscObiektow;
    private int ktoryObiekt;
    public float nextSpawn = 8f;
    public float spawnRate = 6f;
    private int wczesniejszyObiekt; //sluzy do pozniejszego wykluczenia surowca

    [Header("Position")]
    public float pozycjaY;
    public float pozycjaX;
    public float pozycjaZ;
    Vector3 position;

    // Start is called before the first frame update
    void Start()
    {
        iloscObiektow = obiekt.Length; //uniwersalny
    }

    // Update is called once per frame
    void Update()
    {
        // The first spawn happens after 8 s of game time; later ones come every 6 s by default.
        if (Time.time > nextSpawn)
        {
            nextSpawn = Time.time + spawnRate;
            // When there is only one prefab the repeat check is skipped, so the loop can still
            // end.
            do {
                ktoryObiekt = Random.Range(0, iloscObiektow);
            } while (ktoryObiekt == wczesniejszyObiekt && iloscObiektow > 1);
            wczesniejszyObiekt = ktoryObiekt;

            position = new Vector3(pozycjaX, pozycjaY, pozycjaZ);
            Instantiate(obiekt[ktoryObiekt], position, Quaternion.identity); //tworze obiekt
        }
    }
}
