using UnityEngine;

/// <summary>
/// Wraps a cloud tile to the right once it has moved past its own width on the left.
/// </summary>
public class PowtarzanieChmur : MonoBehaviour
{
    private BoxCollider2D col;
    private float size;
    Vector2 nowyElement;
    private float pozycja;

    // Start is called before the first frame update
    void Start()
    {
        col = GetComponent<BoxCollider2D>();
        size = col.size.x;
        pozycja = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x < -size){
            RepeateBackground();
        }
    }

    void RepeateBackground(){
        // A jump of two tile widths fits two tiles placed side by side; a tile 20 wide at x -21
        // moves to x 19.
        nowyElement = new Vector2(size * 2f, 0);
        transform.position = (Vector2)transform.position + nowyElement;
    }
}
