using UnityEngine;

public class Szubienica : MonoBehaviour
{
    public Rigidbody2D rgbKamien;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "bohater")
        {
            // Clearing all constraints lets the stone fall under physics once the hero enters.
            rgbKamien.constraints = RigidbodyConstraints2D.None;
        }

    }
}
