using UnityEngine;
using UnityEngine.UI;

public class TabPagination : MonoBehaviour
{
    public GameObject page;
    public float pageTransform;
    private float x;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reflects the page's x every frame, so values set in the inspector are overwritten.
        pageTransform = page.transform.position.x;
    }

    public void NextPage()
    {
        // There are only two page positions, x -820 and 0. The y and z come from this object, not
        // from the page.
        float x = -820;
        page.transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    public void PrevPage()
    {
        float x = 0;
        page.transform.position = new Vector3(x, transform.position.y, transform.position.z);
    } 
}
