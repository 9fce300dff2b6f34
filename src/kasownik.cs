using UnityEngine;

public class kasownik : MonoBehaviour
{
    private float pozycjaX;

    // Update is called once per frame
    void Update()
    {
        pozycjaX = transform.position.x;
        // Removes the object once it has scrolled past x = -61.
        if(pozycjaX < -61f)
        {
	        Destroy(gameObject);
        }
    }
}
