using UnityEngine;

/// <summary>
/// Sets przeszkodyFree once, after a win, the number of obstacles that left this trigger equals the
/// number of children under przeszkody.
/// </summary>
public class przeszkodaPojedyncza : MonoBehaviour
{
    int ilePrzeszkod;
    LevelManager lvlMg;

    public GameObject przeszkody;
    public bool przeszkodyFree;
    // Start is called before the first frame update
    void Start()
    {
        lvlMg = FindObjectOfType<LevelManager>();
        przeszkodyFree = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (lvlMg.winGame && ilePrzeszkod == przeszkody.transform.childCount)
        {
            przeszkodyFree = true;
        }
    }

    /// <summary>
    /// Exits are only counted after the win, so obstacles that left earlier do not add to the
    /// count.
    /// </summary>
    private void OnTriggerExit2D(Collider2D coll)
    {
        if(lvlMg.winGame && coll.tag == "przeszodaCalosc")
        {
            ilePrzeszkod++;
        }
    }
}
