using UnityEngine;

/// <summary>
/// Closes its own Canvas after telling StartManager that the pop-up has ended.
/// </summary>
public class PopUpExit : MonoBehaviour
{
    Canvas popup;
    StartManager strMan;
    // Start is called before the first frame update
    void Start()
    {
        popup = GetComponent<Canvas>();
        strMan = FindObjectOfType<StartManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void exitPopUP()
    {
        strMan.KoniecPopUp();
        popup.enabled = false;
    }
}
