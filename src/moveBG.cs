/*
 * Sets the Rigidbody2D's x velocity to moveSpeed × levelSpeed × runSpeed on every frame.
 */
using UnityEngine;

public class moveBG : MonoBehaviour
{
    public float moveSpeed;
    public float totalSpeed;
    public float runSpeed;
    public float levelSpeed;

    private Rigidbody2D rgb;
    private LevelManager lvlMg;
    private Bieg run;

    
    void Start()
    {
        lvlMg = FindObjectOfType<LevelManager>();

        rgb = GetComponent<Rigidbody2D>();
        run = FindObjectOfType<Bieg>();

    }

    void Update()
    {
        runSpeed = run.GetSpeedRun();
        totalSpeed = moveSpeed * levelSpeed * runSpeed;
        rgb.velocity = new Vector2(totalSpeed, 0);
        // This is read after the velocity is set, so each frame uses the previous frame's level
        // speed from LevelManager.
        levelSpeed = lvlMg.getSpeedLevel();
    }
}
