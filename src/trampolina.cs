using UnityEngine;

public class trampolina : MonoBehaviour
{
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "bohater")
        {
            // Only ever sets the bool to true, never back to false.
            anim.SetBool("wyrzutnia", true);
        }

    }

}
