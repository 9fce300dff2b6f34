using UnityEngine;

/// <summary>
/// Hides the Canvas on its own GameObject when its button is pressed.
/// </summary>
public class PopUpDannExit : MonoBehaviour
{
    Canvas popup;
    // Start is called before the first frame update
    void Start()
    {
        popup = GetComponent<Canvas>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void exitPopUP()
    {
        popup.enabled = false;
    }
}
