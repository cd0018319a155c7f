/*
 * Checks game rules by starting the game, feeding scripted input through the shared Play helper,
 * and reading back state: sprite names, the player's transform and Animator, the active event,
 * table points and shown text. Each test begins from Scenes.Start or IntoMain, and OnlyEvent
 * narrows which event can start. Static state can carry over between tests, so the chat test
 * resets it by reflection first.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static JobTests;

/// <summary>The rules, branches and error paths that the jobs rest on and no job test walks.</summary>
public class RuleTests
{
    [Fact]
    public void CharacterPartsWrapAtBothEnds()
    {
        Scenes.Start();
        // From the starting skin, one step back is expected to show SkinMale3 and one step forward
        // from there SkinMale1, so the list wraps at both ends.
        Play("button StartClicked", "button ClickPlay", "button ChangeSkin -1");
        Assert.Equal("SkinMale3", Sprite("Player"));
        Play("button ChangeSkin 1");
        Assert.Equal("SkinMale1", Sprite("Player"));
    }

    [Fact]
    public void HeadingsAndBusy()
    {
        IntoMain();
        Transform player = Find("Player").transform;
        var pairs = new[] { new[] { KeyCode.W, KeyCode.A }, new[] { KeyCode.W, KeyCode.D }, new[] { KeyCode.S, KeyCode.A }, new[] { KeyCode.S, KeyCode.D },
            new[] { KeyCode.W }, new[] { KeyCode.D }, new[] { KeyCode.A }, new[] { KeyCode.S } };
        // Each heading belongs to the key set at the same index; for example, W with A expects 45
        // degrees and S alone 270.
        float[] headings = { 45, 135, 315, 225, 90, 180, 0, 270 };
        for (int i = 0; i < pairs.Length; i++)
        {
            foreach (KeyCode key in pairs[i])
                Input.SetKey(key, true);
            Engine.Run(1.5f);
            foreach (KeyCode key in pairs[i])
                Input.SetKey(key, false);
            // Adding 720 keeps the dividend positive before the modulo. With y 359.7 and heading 0
            // this gives 359.7, which passes. With y 0.4 it gives 0.4, so a one-degree tolerance
            // holds across the 0/360 seam.
            float off = (player.eulerAngles.y - headings[i] + 720) % 360;
            Assert.True(off < 1 || off > 359, pairs[i][0] + " heads " + player.eulerAngles.y);
        }

        Vector3 before = player.position;
        // After B, holding W must leave the position unchanged while the Animator's Busy flag
        // stays set.
        Play("key B", "key W 2.9");
        Assert.Equal(before.ToString(), player.position.ToString());
        Assert.True(player.GetComponent<Animator>().GetBool("Busy"));
        Play("wait 0.2", "key W 1");
        // The precision argument 3 compares x to three decimal places, so one more input of W must
        // move the player exactly 6 along x.
        Assert.Equal(before.x + 6, player.position.x, 3);
    }

    [Fact]
    public void TurnBackEventNeedsTheOwnTableAfterTheTarget()
    {
        IntoMain();
        OnlyEvent("Tepsi");
        Play("key E", "wait 2.1", "click Tepsi", "wait 1");
        Assert.True(EventManager.Instance.EventActive);
        Play("click Masa1", "wait 0.05");
        Assert.False(EventManager.Instance.EventActive);
        // Turning back to Masa1 must leave it 100 points above Masa3.
        Assert.Equal(Points("Masa3") + 100, Points("Masa1"), 2);
    }

    [Fact]
    public void EventOutOfTimeStunsTheOwnTable()
    {
        IntoMain();
        OnlyEvent("Bahşiş");
        Play("key E", "wait 20.1");
        Assert.False(EventManager.Instance.EventActive);
        float points = Points("Masa1");
        Play("wait 9");
        Assert.Equal(points, Points("Masa1"));
        // Masa1 stays frozen for 9 while Masa2 gains more than 8, which separates a stun from a
        // general pause.
        Assert.True(Points("Masa2") > points + 8);
    }

    [Fact]
    public void EventOnAnotherTableStunsIt()
    {
        IntoMain();
        OnlyEvent("Şaka");
        Play("key E", "wait 2.1", "click Kova", "wait 0.05");
        float points = Points("Masa2");
        Play("wait 9.5");
        Assert.Equal(points, Points("Masa2"));
        Play("wait 1");
        Assert.True(Points("Masa2") > points);
        // Equal points on Masa1 and Masa3 show that only Masa2 was stunned.
        Assert.Equal(Points("Masa3"), Points("Masa1"));
    }

    [Fact]
    public void ClickTooFarShowsAnError()
    {
        IntoMain();
        Play("key D 2", "click Masa2");
        Assert.Equal("Çok uzaktayım", Shown("MessageText"));
        Assert.Null(Find("PanelChat"));
    }

    [Fact]
    public void PopupIsDroppedWhileAnotherShows()
    {
        IntoMain();
        Play("key S 2", "click Pikachu", "key E");
        Assert.True(EventManager.Instance.EventActive);
        Assert.Equal("Çok uzaktayım", Shown("MessageText"));
        Play("wait 2", "click Pikachu", "click Pikachu");
        // The predicate overload requires exactly one active object with the MessageCanvas tag
        // after the repeated clicks.
        Assert.Single(Engine.Active(), go => go.tag == "MessageCanvas");
    }

    [Fact]
    public void UnknownSoundIsNull()
    {
        IntoMain();
        Assert.Null(SoundManager.Instance.Play("Nope"));
    }

    /// <summary>ChatManager's first-click flag is static and shared by every test, so this test sets
    /// it back to its first value before clicking the player's own table.</summary>
    [Fact]
    public void OwnTableChatsOnceThenStartsEvents()
    {
        // The target is null because the field is static.
        typeof(ChatManager).GetField("butfirst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        IntoMain();
        Play("click Masa1", "wait 1");
        Assert.Equal("Masamız hazır.", Shown("SpeechPanel"));
        Play("key Space", "wait 1", "key Space", "wait 1", "key Space", "wait 1", "key Space");
        Assert.Null(Find("PanelChat"));
        Play("click Masa1");
        Assert.True(EventManager.Instance.EventActive);
        Assert.Null(Find("PanelChat"));
    }
}
