/*
 * Plays the game's sound effects through one SoundController kept across scenes. The first
 * instance is kept with DontDestroyOnLoad and published in SoundInstance, and later ones destroy
 * their own object. Each method plays one clip from listSound with PlayOneShot, only while the
 * sound pref is 0. Indices 0 to 7 rotate for star pickups and 8 to 12 are fixed per event, so
 * listSound needs at least 13 clips. audioWin and audioGameOver also count finished plays into
 * NumberPlay whatever the sound setting.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundController : MonoBehaviour
{
    AudioSource audio_Sc;
    public List<AudioClip> listSound;
    public static SoundController SoundInstance;
    public int stt;

    void Start()
    {
        MakeSingleInstance();
        audio_Sc = GetComponent<AudioSource>();
        stt = 0;
    }

    void Update()
    {

    }

    public void audioSoundPlay()
    {
        // stt is checked before playing, so after clip 7 it becomes 8 and the next call wraps it
        // back to 0.
        if (stt > 7)
            stt = 0;

        if (PlayerPrefs.GetInt("sound")== 0)
            audio_Sc.PlayOneShot(listSound[stt]);
        stt++;

    }

    public void audioButton()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
            audio_Sc.PlayOneShot(listSound[8]);
    }

    public void audioButtonHint()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
            audio_Sc.PlayOneShot(listSound[9]);
    }

    public void audioHintOver()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
            audio_Sc.PlayOneShot(listSound[10]);
    }

    public void audioWin()
    {
        PlayerPrefs.SetInt("NumberPlay", PlayerPrefs.GetInt("NumberPlay") + 1);
        if (PlayerPrefs.GetInt("sound") == 0)
            audio_Sc.PlayOneShot(listSound[11]);
    }

    public void audioGameOver()
    {
        PlayerPrefs.SetInt("NumberPlay", PlayerPrefs.GetInt("NumberPlay") + 1);
        if (PlayerPrefs.GetInt("sound") == 0)
            audio_Sc.PlayOneShot(listSound[12]);
    }

    public void MakeSingleInstance()
    {
        if (SoundInstance != null)
        {
            Destroy(transform.gameObject);
        }
        else
        {
            SoundInstance = this;
            DontDestroyOnLoad(transform.gameObject);
        }
    }
}
