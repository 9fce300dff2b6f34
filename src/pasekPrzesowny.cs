/*
 * Holds the time bar, starting at 100, that LevelManager drains, and scales the bar's x to the
 * remaining fraction.
 */
using UnityEngine;

public class pasekPrzesowny : MonoBehaviour
{
    private float maxZycie;
    public float obecneZycie;
    public GameObject zycie;

    void Start()
    {
        maxZycie = 100f;
        obecneZycie = 100f;
    }


    void Update()
    {
        zycie.transform.localScale = new Vector3(obecneZycie / maxZycie, 1, 0);
    }
}
