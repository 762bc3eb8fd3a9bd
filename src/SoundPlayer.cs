/*
 * Plays sound effects looked up by clip name from the assets under Resources/Sounds, which are
 * loaded once in Awake. One-shot effects share one source, and a new request is dropped while that
 * source is still playing; looping sounds use a second source. MuteSounds mutes the sources listed
 * in sources.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public  class SoundPlayer : MonoBehaviour
{
    public static SoundPlayer Instance;

    public AudioSource oneShotSoundsSource;
    public AudioSource loopSoundSource;
    public AudioSource[] sources;

    private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();

    private bool isSoundMuted;


    void Awake ()
    {
        Instance = this;
        GetAllSounds();
    }

    void Start()
    {

	}

    void Update ()
    {
	
	}

    void GetAllSounds()
    {
        var allSounds = Resources.LoadAll("Sounds");
        if (allSounds.Length > 0)
        {
            foreach (var sound in allSounds)
            {
                // Each asset in the folder is cast to AudioClip, so another asset type there
                // throws. Add also throws when two clips share a name.
                var clip = (AudioClip)sound;
                sounds.Add(clip.name, clip);
            }
        }
        else
        {
            Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
        }
    }

    public void PlaySound(string clipName)
    {
        // An empty name only logs a warning.
        if (clipName.Length>0)
        {
            if (sounds.ContainsKey(clipName))
            {
                if (!oneShotSoundsSource.isPlaying)
                    oneShotSoundsSource.PlayOneShot(sounds[clipName]);
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clipName);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    public void PlaySound(AudioClip clip)
    {
        if (clip)
        {
            if (sounds.ContainsKey(clip.name))
            {
                // The clip played is the dictionary entry with the same name, so a clip not loaded
                // from Resources/Sounds is refused.
                if (!oneShotSoundsSource.isPlaying)
                    oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    public void PlayLoopSound(AudioClip clip)
    {
        if (clip)
        {
            if (sounds.ContainsKey(clip.name)){
                // A loop that is already playing is left alone; call StopLoopSound first to switch
                // loops.
                if (!loopSoundSource.isPlaying)
                {
                    loopSoundSource.clip = sounds[clip.name];
                    loopSoundSource.loop = true;
                    loopSoundSource.Play();
                }
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    public void StopLoopSound()
    {
        loopSoundSource.Stop();
        // Clearing loop and clip leaves the source empty, so the next PlayLoopSound sets both
        // afresh.
        loopSoundSource.loop = false;
        loopSoundSource.clip = null;
    }

    public void MuteSounds(bool flag)
    {
        foreach (var source in sources)
        {
            source.mute = flag;
        }
    }

}
