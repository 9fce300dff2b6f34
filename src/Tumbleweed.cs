using UnityEngine;

public class Tumbleweed : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 4 degrees per frame, so the spin speed depends on the frame rate.
        transform.Rotate(new Vector3(0, 0, 4));
    }
}
