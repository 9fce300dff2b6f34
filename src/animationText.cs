/*
 * When the hero enters the trigger, plays the win sound and types out the text field's starting
 * content one character at a time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class animationText : MonoBehaviour
{
	public Text poleTekstowe;
	public string wiadomosc;
	public float opoznienieTekstu = 0.04f;
	private BohaterAudio audio;
	// Use this for initialization
	void Start()
    {
        audio = FindObjectOfType<BohaterAudio>();
        wiadomosc = poleTekstowe.text;
		poleTekstowe.text = string.Empty;
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "bohater")
		{
			StartCoroutine(Odliczanie());
			audio.winAudio();
		}
	}
	
	private System.Collections.IEnumerator Odliczanie()
	{
		foreach (char letter in wiadomosc.ToCharArray())
		{
			poleTekstowe.text += letter;
			yield return 0;
			// Each letter waits one frame plus opoznienieTekstu, so 20 letters at 0.04 s take
			// about 0.8 s plus 20 frames.
			yield return new WaitForSeconds(opoznienieTekstu);
		}
	}
}
