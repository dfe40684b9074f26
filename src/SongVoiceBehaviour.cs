using UnityEngine;

[System.Serializable]
public class SongVoiceBehaviour : MonoBehaviour
{
    //aqui se ponene realmente las canciones que se van a volver a empezar
    public virtual void StartSongs()
    {
        if (PlayerController.rustyLives > 0)
        {
            ((AudioSource)((Camera)Camera.main).GetComponent(typeof(AudioSource))).GetComponent<AudioSource>().Play();
			((AudioSource)((Camera)Camera.main).GetComponent(typeof(AudioSource))).GetComponent<AudioSource>().volume = GUISettingss.volumeBG*0.5f;
			((AudioSource)this.GetComponent(typeof(AudioSource))).GetComponent<AudioSource>().Play();
			((AudioSource)this.GetComponent(typeof(AudioSource))).GetComponent<AudioSource>().volume = GUISettingss.volumeBG*0.5f;
        }

        // When instructions are showing, the songs started above are stopped again along with the
        // animation.
        if (Instructions.showInst)
        {
			
            this.GetComponent<Animation>().Stop();
        ((AudioSource)((Camera)Camera.main).GetComponent(typeof(AudioSource))).GetComponent<AudioSource>().Stop();
			((AudioSource)this.GetComponent(typeof(AudioSource))).GetComponent<AudioSource>().Stop();
        }
    }

    public virtual void EndSong()
    {
        ((AudioSource)((Camera)Camera.main).GetComponent(typeof(AudioSource))).GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().Stop();
    }
    public virtual void RandomVoice()
    {

    }
}
