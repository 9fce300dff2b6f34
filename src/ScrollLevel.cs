using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches between two level pages through a scrollbar and shows only the arrow that leads to the
/// other page.
/// </summary>
public class ScrollLevel : MonoBehaviour
{
    public Scrollbar scrol;
    public GameObject buttonLeft;
    public GameObject buttonRigth;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // At exactly 0.5 the first branch applies, so only the right arrow is shown.
        if(scrol.value <= 0.5)
        {
            buttonRigth.SetActive(true);
            buttonLeft.SetActive(false);
        }
        else if (scrol.value >= 0.5)
        {
            buttonLeft.SetActive(true);
            buttonRigth.SetActive(false);
        }
    }


    public void NextPage()
    {
        scrol.value = 1;
    }

    public void PrvLevel()
    {
        scrol.value = 0;
    }
}
