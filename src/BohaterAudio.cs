/*
 * Plays the sounds for the hero and for pickups; other scripts find it and call its one-shot
 * methods. Each frame, Update pauses or resumes the source and sets its volume to 1 or 0 from the
 * "Sound" preference.
 */
using UnityEngine;

public class BohaterAudio : MonoBehaviour
{
	public AudioSource audio;
	public AudioClip jump;
	public AudioClip unik;
	public AudioClip smierc;
	public AudioClip coin;
	public AudioClip star;
	public AudioClip diament;
	public AudioClip win;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Any value other than "ON" or "OFF", including an unset preference, leaves the source as
        // it is.
        if(PlayerPrefs.GetString("Sound") == "ON")
        {
	       audio.UnPause();
	       audio.volume = 1;
        }
        
        if(PlayerPrefs.GetString("Sound") == "OFF")
        {
	        audio.Pause();
	        audio.volume = 0;
        }
    }
    
	public void jumpSound()
	{
	audio.PlayOneShot(jump);
}
	public void smiercSound()
	{
	audio.PlayOneShot(smierc);
	}
	public void unikSound()
	{
	audio.PlayOneShot(unik);
	}
	public void unikSoundKoniec()
	{
	audio.Stop();
	}
	
	public void starAudio()
		{
			// The star sound plays at half volume scale.
			audio.PlayOneShot(star, 0.5f);
		}
	
	public void coinAudio()
		{
			audio.PlayOneShot(coin);
		}
		
	public void diamentAudio()
		{
			audio.PlayOneShot(diament);
		}
	
	public void winAudio()
		{
			audio.PlayOneShot(win);}
}
