using UnityEngine;

public class BombaZmiana : MonoBehaviour
{
	private Vector3 pozycjaPunkty;
	public GameObject bomba;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns one bomba at this object's position when the scene starts.
        pozycjaPunkty = transform.position;
        Instantiate(bomba, pozycjaPunkty, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
