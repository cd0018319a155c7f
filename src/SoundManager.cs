using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : ManagerBase<SoundManager>
{
    public List<SoundPack> SoundPacks = new List<SoundPack>();

    Dictionary<string, Sound> SoundList = new Dictionary<string, Sound>();
    public override void OnAwake()
    {
        base.OnAwake();
        // Every SoundPack asset under a Resources/SoundPack folder is loaded once here; later Play
        // calls only read the dictionary.
        var packs = Resources.LoadAll<SoundPack>("SoundPack");
        foreach (SoundPack pack in packs)// foreach all sounds in the pack
        {
            foreach (Sound sound in pack.Sounds)
            {
                // Indexer assignment, not Add, so a duplicate name across packs overwrites
                // silently and the last loaded wins instead of throwing.
                SoundList[sound.name] = sound;// Add the sound to the dictionary
            }
        }
    }
    //This method play the sound
    public AudioSource Play(string Name, GameObject target)
    {
        Sound toPlay;
        // An unknown name leaves toPlay null, so the method falls through and returns null;
        // callers must check before using the source.
        SoundList.TryGetValue(Name, out toPlay);// Try get the sound from the list
        if (toPlay != null)
        {
            GameObject OSound = new GameObject();// Create a new object
            AudioSource mySource = OSound.AddComponent<AudioSource>();
            mySource.clip = toPlay.clip;
            // Sound.volume is stored as 0 to 100; for example 80 becomes 0.8 for AudioSource.
            mySource.volume = toPlay.volume / 100f;
            mySource.Play();

            if (target != null)
            {
                OSound.transform.parent = target.transform;
            }

            // With a target this places the sound on the target; with no parent it puts the object
            // at world origin.
            OSound.transform.localPosition = Vector3.zero;

            // The object is destroyed after one clip length, so a caller holding the returned
            // source must not use it past that time.
            Destroy(OSound, toPlay.clip.length);// Destroy the object after the sound is played
            return mySource;
        }

        return null;// Return null if the sound is not found
    }
    // Overload the Play method without a target parameter
    // But default target as Player
    public AudioSource Play(string Name)
    {
        // Falls back to playing at world origin when no Player has registered yet.
        GameObject target = GameManager.Instance.Player != null ? GameManager.Instance.Player.gameObject : null;
        return Play(Name, target);
    }
}
