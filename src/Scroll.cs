using UnityEngine;

/// <summary>
/// Background tile that wraps forward by two of its own widths once it is more than one width left
/// of x 0.
/// </summary>
public class Scroll : MonoBehaviour
{
    private BoxCollider2D col;
    private float size;
    Vector2 nowyElement;

    // Start is called before the first frame update
    void Start()
    {
        col = GetComponent<BoxCollider2D>();
        size = col.size.x;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x < -size){
            RepeateBackground();
        }
    }

    void RepeateBackground(){
        nowyElement = new Vector2(size * 2f, 0);
        transform.position = (Vector2)transform.position + nowyElement;
    }
}
