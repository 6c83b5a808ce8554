/*
 * Keeps one audio manager alive across scene loads and routes each kind of sound to a fixed child:
 * child 0 plays music, child 2 plays button clicks and child 3 plays level fail or complete clips.
 * The slider handlers apply a value and store it in PlayerPrefs. The set_ methods apply a given
 * value and move the matching slider to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager_Script : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to awake; other scripts check it for null before calling.
    /// </summary>
    public static SoundManager_Script _instance;

    public Slider volumeSilder;
    public Slider musicSilder;

    public AudioClip mmSound, gpSound;

    public AudioClip buttonClick;
    public AudioClip levelFail;
    public AudioClip levelComplete;

    void Awake()
    {
        //to set singleton
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            // A later copy destroys its own GameObject, so the first instance and its children
            // stay in charge.
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);
    }

    public void changeVolume()
    {
        // AudioListener.volume scales every sound in the game, whereas the music slider changes
        // only child 0.
        AudioListener.volume = volumeSilder.value;
        PlayerPrefs.SetFloat("savedVolume", volumeSilder.value);
    }


    public void changeMusic_Vol()
    {
        transform.GetChild(0).GetComponent<AudioSource>().volume = musicSilder.value;
        PlayerPrefs.SetFloat("savedMusicVolume", musicSilder.value);
    }

    public void set_AudioListinerVolume(float volume)
    {
        AudioListener.volume = volume;
        volumeSilder.value = volume;
    }

    public void set_AudioListinerMusic(float volume)
    {
        transform.GetChild(0).GetComponent<AudioSource>().volume = volume;
        musicSilder.value = volume;
    }

    public void playMusic_Sound(AudioClip clip)
    {
        transform.GetChild(0).GetComponent<AudioSource>().clip = clip;
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    public void gp_Sound_Stop()
    {
        transform.GetChild(0).GetComponent<AudioSource>().Stop();
    }

    public void gp_Sound_Resume()
    {
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    public void buttonClickSound()
    {
        transform.GetChild(2).GetComponent<AudioSource>().clip = buttonClick;
        transform.GetChild(2).GetComponent<AudioSource>().Play();
    }

    public void levelFail_Or_CompleteSound(AudioClip clip)
    {
        transform.GetChild(3).GetComponent<AudioSource>().clip = clip;
        transform.GetChild(3).GetComponent<AudioSource>().Play();
    }

    public void Stop_levelFail_Or_CompleteSound()
    {
        transform.GetChild(3).GetComponent<AudioSource>().Stop();
    }


}
