/*
 * Destroys any object tagged "bohater" that enters this trigger and logs the hit.
 */
using UnityEngine;

public class kolizja : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D col)
    {

		if(col.tag == "bohater")
		{
			Debug.Log("Kolizja");
			Destroy(col.gameObject);
			}
	}
}
