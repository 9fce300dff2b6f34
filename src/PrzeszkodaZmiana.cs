using UnityEngine;

/// <summary>
/// Places one randomly chosen pickup on this obstacle, avoiding the index picked just before.
/// </summary>
public class PrzeszkodaZmiana : MonoBehaviour
{
    public GameObject[] punkty;
    public int iloscPunktow;
    public int ktoryPunkt;
    private przeszkodyMove przeszkodyMov;

    Vector3 pozycjaPunkty;
    // Start is called before the first frame update
    void Start()
    {
       
        pozycjaPunkty = transform.position;
        iloscPunktow = punkty.Length;
        przeszkodyMov = FindObjectOfType<przeszkodyMove>();
        ktoryPunkt = przeszkodyMov.ktoryNumer(iloscPunktow);
        Instantiate(punkty[ktoryPunkt], pozycjaPunkty, Quaternion.identity, transform);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
