/*
 * Spawns the prefab obj[rodzaj] under zakladka at a fixed spot, at most once per index. isTrue
 * remembers which kinds were shown, so rodzaj must be 0 to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class TekstCompleteMan : MonoBehaviour
{
    public GameObject[] obj;
    public GameObject zakladka;
    Vector2 position;
    bool[] isTrue = new bool[3];
    // Start is called before the first frame update
    void Start()
    {
        position = new Vector2(-7.75f, -4.19f);
    }



    public void PokazTekst(int rodzaj)
    {
        if (!isTrue[rodzaj])
        {
         Instantiate(obj[rodzaj], position, Quaternion.identity, zakladka.transform);
            isTrue[rodzaj] = true;
        }
       
    }
}
