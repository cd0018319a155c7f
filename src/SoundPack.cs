/*
 * Sound entries, with volume in percent, grouped into ScriptableObject packs that SoundManager
 * indexes by name.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    public int volume;
}

public class SoundPack : ScriptableObject
{
    public List<Sound> Sounds = new List<Sound>();
}
