using UnityEngine;

public class Audio : MonoBehaviour
{
    private AudioSource audio;
    
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Follows the "Sound" pref each frame by pausing only. Volume is left unchanged.
        if(PlayerPrefs.GetString("Sound") == "ON")
        {
	       audio.UnPause();
        }
        
        if(PlayerPrefs.GetString("Sound") == "OFF")
        {
	        audio.Pause();
        }
    }
}
