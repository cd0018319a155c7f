using UnityEngine;

public class GuitarEvent : TripleEvent
{
    AudioSource source;
    protected override void OnStart()
    {
        base.OnStart();
        // Keeps the source so it can be stopped later; it is null if "Guitar" is not in any pack.
        source = SoundManager.Instance.Play("Guitar");// Play the guitar sound
    }

    protected override void OnEventCompleted()
    {
        base.OnEventCompleted();
        // base.OnEventCompleted has already destroyed this component, but the destroy is deferred
        // so this code still runs.
        source.Stop();// Stop the guitar sound
        source = SoundManager.Instance.Play("BrokenGuitar");// Play the broken guitar sound
    }
}
