using UnityEngine;

public class AudioWin : MonoBehaviour
{
	public AudioSource zrodloAudio;
	public AudioClip wygranaOkrzyk;
    // Start is called before the first frame update
    void Start()
    {
	    zrodloAudio = GetComponent<AudioSource>();
        
    }

    /// <summary>
    /// Each call layers another copy of the clip over whatever the source is playing.
    /// </summary>
    public void winAudio()
    {
        
        zrodloAudio.PlayOneShot(wygranaOkrzyk);
    }
}
