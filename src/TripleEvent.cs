/*
 * Adds a second click target to EventBase: once Target is clicked and hidden, clicking HideSection
 * sets guitarHidden, which CheckSpecialDone requires before the event can end early or complete at
 * time-up.
 */
using UnityEngine;

public class TripleEvent : EventBase
{
    private bool guitarHidden;
    public GameObject HideSection;
    public string PickupMessage;
    protected override void OnUpdate()
    {
        base.OnUpdate();


        if (!EventActive || TimeUp ) // Eventleşen değilse geri dön
        {
            return;
        }
        // clickused stops the press that just finished Target from also counting here.
        if (IsClicked(HideSection) && !clickused)
        {
            // İlk önce gitarın toplanması lazım
            if (Done)
            {
                guitarHidden = true;
                CheckDone();
            }
            else
            {
                MessageManager.Instance.Error(PickupMessage);
            }
        }
    }

    protected override bool CheckSpecialDone()
    {
        return guitarHidden;
    }

    protected override void OnDone()
    {
        base.OnDone();
        Target.SetActive(false);// Gitar toplandıysa aktif olma

    }
}
