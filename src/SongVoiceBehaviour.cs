/*
 * Starts and stops the background music on the main camera's AudioSource together with this
 * object's own AudioSource, setting both to half the background volume setting.
 */
using UnityEngine;

[System.Serializable]
public class SongVoiceBehaviour : MonoBehaviour
{
    //aqui se ponene realmente las canciones que se van a volver a empezar
    public virtual void StartSongs()
    {
        // With no lives left, nothing is started.
        if (PlayerController.rustyLives > 0)
        {
            ((AudioSource)Camera.main.GetComponent(typeof(AudioSource))).Play();
			((AudioSource)Camera.main.GetComponent(typeof(AudioSource))).volume = GUISettingss.volumeBG*0.5f;
			((AudioSource)this.GetComponent(typeof(AudioSource))).Play();
			((AudioSource)this.GetComponent(typeof(AudioSource))).volume = GUISettingss.volumeBG*0.5f;
        }

        // This check runs after the start block, so while instructions are showing it stops the
        // music that was just started and halts this object's animation.
        if (Instructions.showInst)
        {
			
            this.GetComponent<Animation>().Stop();
        ((AudioSource)Camera.main.GetComponent(typeof(AudioSource))).Stop();
			((AudioSource)this.GetComponent(typeof(AudioSource))).Stop();
        }
    }

    public virtual void EndSong()
    {
        ((AudioSource)Camera.main.GetComponent(typeof(AudioSource))).Stop();
        GetComponent<AudioSource>().Stop();
    }
    public virtual void RandomVoice()
    {

    }
}
