using UnityEngine;

/// <summary>
/// Spawns obstacles in shuffled rounds, so each prefab appears once before any repeats, and decides
/// when water hazards are placed.
/// </summary>
public class przeszkodyMove : MonoBehaviour
{
    public GameObject[] przeszkoda;
    private int iloscPrzeszkod;
    private GameObject[] obiekt;
    public GameObject przeszkodaZakladka;
    private int ktoryObiekt;
    private int wczesniejszyObiekt;
    private int przeszkodyLosowanie;

    private int[] temp;
    private int j;

    public float nextSpawn = 0f;
    public float spawnRate = 5f;
    private float positionY;
    private float szybkoscPlanszy;
    private int przejsciowy;
    private int kolejka = 0;
    public GameObject[] przeszkodaWoda;
    int iloscPrzeszkodWoda;
    private bool wodaPodac = true;
    private int ostatniPunkt = 10;
    float woda;


    LevelManager lvlMg;
    
    pasekPrzesowny pasekZycia;

    Vector2 position;


    // Start is called before the first frame update
    void Start()
    {
        lvlMg = FindObjectOfType<LevelManager>();
        iloscPrzeszkod = przeszkoda.Length; //uniwersalny
        iloscPrzeszkodWoda = przeszkodaWoda.Length; //uniwersalny
        przeszkodyLosowanie = iloscPrzeszkod;
        // A copy of the original order, used to refill przeszkoda after it is rearranged during a
        // round.
        obiekt = new GameObject[iloscPrzeszkod];
        for (int i = 0; i < iloscPrzeszkod; i++)
        {
            obiekt[i] = przeszkoda[i];
        }

        pasekZycia = FindObjectOfType<pasekPrzesowny>();
    }

    // Update is called once per frame
    void Update()
    {
        woda = pasekZycia.obecneZycie; // sluzy do tego aby stwierdzic ile bohater ma zycia
        spawnRate = lvlMg.szybkoscPrzeszkod; // sluzy do tego aby bylo wiadomo kiedy czy i z jaka szybkoscia pojawiaja sie przeszkody

        // An interval of 20 or more, such as the 10000000 used on a win or when stopped, turns
        // spawning off.
        if (spawnRate < 20 && Time.time > nextSpawn && przeszkodyLosowanie > 0)
        {
            ktoryObiekt = Random.Range(0, przeszkodyLosowanie);
            nextSpawn = Time.time + spawnRate;
            // The prefab's own y is used as the height; every obstacle appears at x 40.
            positionY = przeszkoda[ktoryObiekt].transform.position.y;
            position = new Vector2(40, positionY);
            Instantiate(przeszkoda[ktoryObiekt], position, Quaternion.identity, przeszkodaZakladka.transform);
            // Swap-remove: the chosen slot takes the last unused prefab and the pool shrinks, so
            // picks within a round never repeat.
            przeszkoda[ktoryObiekt] = przeszkoda[przeszkodyLosowanie - 1];
            przeszkodyLosowanie--;
            kolejka++;
          
        }

        // Once the pool is empty it is refilled from the copy and a new round begins.
        if (przeszkodyLosowanie == 0)
        {
            przeszkodyLosowanie = iloscPrzeszkod;
            przeszkodyPrzypisanie();
        }
    }

    private void przeszkodyPrzypisanie() // tworzenie tablicy przeszkod z oryginalnej tablicy
    {
        for (int i = 0; i < iloscPrzeszkod; i++)
        {
            przeszkoda[i] = obiekt[i];
        }
    }

    /// <summary>
    /// Picks an index in [0, ilePrzeszkod) that differs from the previous pick. The starting value
    /// of 10 only means the first pick is never rejected while the count is 10 or less.
    /// </summary>
    public int ktoryNumer(int ilePrzeszkod)
    {
        int tempNum = Random.Range(0, ilePrzeszkod);
        if (tempNum != ostatniPunkt || ilePrzeszkod <= 1)
        {
            ostatniPunkt = tempNum;
            return tempNum;
        }
        return ktoryNumer(ilePrzeszkod);

    }

    /// <summary>
    /// Water is allowed when the time bar is under 70 and at least two obstacles have spawned since
    /// the last water.
    /// </summary>
    public bool czyWoda()
    {
        if (woda < 70 && kolejka >= 2)
        {
            kolejka = 0;
            return true;
        }
        return false;
    }
}

/// <summary>
/// Holds progress fields that SaveLoad writes and reads as JSON.
/// </summary>
[System.Serializable]

public class SaveData : System.Runtime.Serialization.ISerializable
{ //Required by the ISerializable class to be serialized
    public int levelReached;
    public float score;
    public bool foundGem1;

    public struct level
    {
        public int id;
        public bool levelLock;
        public level(int id, bool levelLock)
        {
            this.id = id;
            this.levelLock = levelLock;
        }
    }

    //Default constructor.  Suggested that you keep it for non-specific program use.
    public SaveData()
    {

    }

    //Required by the ISerializable class to be serialized. Not suggested to be played with.
    public SaveData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
    {
        //Get the values from info and assign them to the appropriate properties
        foundGem1 = (bool)info.GetValue("foundGem1", typeof(bool));
        score = (float)info.GetValue("score", typeof(float));
        levelReached = (int)info.GetValue("levelReached", typeof(int));
    }

    //Required by the ISerializable class to be serialized. Not suggested to be played with.
    public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
    {
        //Add the values to the info object to be retrieved later
        info.AddValue("foundGem1", foundGem1);
        info.AddValue("score", score);
        info.AddValue("levelReached", levelReached);
    }
}
