using UnityEngine;

/// <summary>
/// Adds a water hazard to this obstacle when przeszkodyMove allows it.
/// </summary>
public class PrzeszkodaWoda : MonoBehaviour
{
    private przeszkodyMove przeszkodyMov;
    Vector3 pozycja;

    public GameObject[] woda;
    // Start is called before the first frame update
    void Start()
    {
        przeszkodyMov = FindObjectOfType<przeszkodyMove>();
        pozycja = transform.position;
        // czyWoda resets its counter when it returns true, so each allowed spawn is used up by one
        // obstacle.
        if (przeszkodyMov.czyWoda() && woda.Length > 0)
        {
            Instantiate(woda[0], pozycja, Quaternion.identity, transform);
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }

}
