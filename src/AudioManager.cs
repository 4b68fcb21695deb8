/*
 * Mutes and restores the two main music sources using the shared static volume values.
 * SwapMainMusic sets a one-way flag, so every later SetMainMusic call raises the bonus source
 * instead of the first one. SetOtherMusic silences both sources so another track can play alone.
 */
using System.Collections.Generic;
using UnityEngine;




public class AudioManager : MonoBehaviour
{
    public static float Volume_Master = 1f;
    public static float Volume_Music = .45f;
    public static float Volume_OtherMusic = 1f;
    public static float Volume_SFX;
    public static UnityEngine.Audio.AudioMixer Mix_Master;
    public static UnityEngine.Audio.AudioMixerGroup Mix_Music;
    public static UnityEngine.Audio.AudioMixerGroup Mix_OtherMusic;
    public static UnityEngine.Audio.AudioMixerGroup Mix_SFX;
    public static List<UnityEngine.Audio.AudioMixerSnapshot> Snapshot = new List<UnityEngine.Audio.AudioMixerSnapshot>();
 
    public AudioSource MainMusic_source, MainMusic_bonus_source;
    /// <summary>
    /// Set only by SwapMainMusic and never cleared here, so after the swap the first source is
    /// never raised again by this class.
    /// </summary>
    bool swapped;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

  

    public void SetMainMusic()
    {
        // Only the active source gets Volume_Music, so 0.45 unless changed. The other source keeps
        // whatever volume it last had, which is 0 after SwapMainMusic or SetOtherMusic.
        if(!swapped )
        {
            MainMusic_source.volume = Volume_Music;
        }
        else
        {
            MainMusic_bonus_source.volume = Volume_Music;
        }
    }


    
    public void SetOtherMusic()
    {
        MainMusic_source.volume = 0;
        MainMusic_bonus_source.volume = 0;
    }

    public void SwapMainMusic()
    {
        swapped = true;
        MainMusic_source.volume = 0;
    }
}
