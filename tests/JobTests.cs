/*
 * Drives the game through typed commands and checks the scenes it leaves behind. Each test resets
 * the engine with Scenes.Start, either directly or through IntoMain, which plays the fixed path
 * from the menu to table Masa1 in the "Main" scene. It then sends "button", "key", "click",
 * "hover" and "wait" commands one by one to Host.Do. Assertions read state back by looking up
 * objects by name or "Parent/Child" path and reading their Text, Image, Table or AudioSource. Some
 * game statics, such as MouseEnter.Touch, outlive a test, so a test that depends on one resets it
 * first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job in shared/jobs.md, in its order. Each builds the scenes with the
/// example's code and plays typed commands, as a player would.</summary>
public class JobTests
{
    /// <summary>
    /// Sends each command to Host.Do in the given order, one call per string, so the array is
    /// exactly the player's sequence of actions.
    /// </summary>
    internal static void Play(params string[] commands)
    {
        foreach (string command in commands)
            Host.Do(command);
    }

    /// <summary>From the menu through character creation and the hall into "Main" at table Masa1.</summary>
    internal static void IntoMain()
    {
        Scenes.Start();
        // The same four button presses that IntoTheHall checks, then a click on Masa1;
        // ChooseATable shows that such a click loads "Main" with that table chosen.
        Play("button StartClicked", "button ClickPlay", "button Ready", "button HareketBilgileriSet", "click Masa1");
    }

    /// <summary>
    /// GameObject.Find gives null for a missing name, so tests assert absence with Assert.Null; a
    /// "Parent/Child" path passes only through active children.
    /// </summary>
    internal static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// Shown, Sprite and Points throw rather than return null when the object or component is
    /// missing, so calling them also asserts that it exists.
    /// </summary>
    internal static string Shown(string name) { return Find(name).GetComponent<Text>().text; }

    internal static string Sprite(string name) { return Find(name).GetComponent<Image>().sprite.name; }

    internal static float Points(string table) { return Find(table).GetComponent<Table>().Point; }

    internal static AudioSource Sound(string clip)
    {
        // Gives null unless a source with that clip is playing right now, so
        // Assert.NotNull(Sound(...)) checks playback, not just that the source exists.
        return UnityEngine.Object.FindObjectsOfType<AudioSource>().FirstOrDefault(a => a.clip.name == clip && a.isPlaying);
    }

    /// <summary>Leaves only the event with this title in the EventManager, so that E starts it.</summary>
    internal static EventBase OnlyEvent(string title)
    {
        // Single throws unless exactly one event with that title remains, so a missing or
        // duplicated title fails here rather than later, when E is pressed.
        EventManager.Instance.Events.RemoveAll(e => e.Title != title);
        return EventManager.Instance.Events.Single();
    }

    [Fact]
    public void MainMenu()
    {
        Scenes.Start();
        Play("button StartClicked", "button MusicClick MusicButton");
        var music = Find("MusicButton").GetComponent<Image>();
        Assert.False(UnityEngine.Object.FindObjectOfType<ButtonManager>().b_music);
        // Alpha 0.5 marks the music as off after the first click; the second click brings alpha
        // back to 1 with the tint unchanged.
        Assert.Equal(new Color(0.2f, 0.6f, 1, 0.5f), music.color);
        Play("button MusicClick MusicButton");
        Assert.Equal(new Color(0.2f, 0.6f, 1, 1), music.color);

        Play("button CreditClick");
        Assert.NotNull(Find("CreditPanel"));
        // Credits replace AnaPanel rather than opening on top of it, and ClickPlay then swaps them
        // for the two profile panels.
        Assert.Null(Find("AnaPanel"));
        Play("button ClickPlay");
        Assert.Null(Find("CreditPanel"));
        Assert.NotNull(Find("ProfilePanel"));
        Assert.NotNull(Find("PlayerPanel"));

        Play("button ExitClick");
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void StartOpensCharacterPanel()
    {
        Scenes.Start();
        Assert.NotNull(Find("GamePanel"));
        Assert.Null(Find("CharacterPanel"));
        Assert.Null(Find("DravafenPanel"));
        Assert.Null(Find("HareketBilgileri"));
        // Before any button only GamePanel is up; StartClicked swaps it for CharacterPanel.
        Play("button StartClicked");
        Assert.Null(Find("GamePanel"));
        Assert.NotNull(Find("CharacterPanel"));
    }

    [Fact]
    public void CharacterCreation()
    {
        Scenes.Start();
        Play("button StartClicked", "button ClickPlay", "button ChangeSkin 1", "button ChangeHair 1", "button ChangeBeardTop 1", "button ChangeBeard 1");
        Assert.Equal(new[] { "SkinMale2", "HairMale2", "Beard1", "Moustache1" }, new[] { Sprite("Player"), Sprite("Sac"), Sprite("Sakal"), Sprite("SakalTop") });

        // Switching to female dims the two beard labels to alpha 0.2 and blanks both beard images.
        Play("button ChangeGender false", "button ChangeSkin 1");
        Assert.Equal(0.2f, Find("SakalText").GetComponent<Text>().color.a);
        Assert.Equal(0.2f, Find("BiyikText").GetComponent<Text>().color.a);
        Assert.Equal(new[] { "SkinFemale2", "HairFemale1", "NoBeard", "NoMoustache" }, new[] { Sprite("Player"), Sprite("Sac"), Sprite("Sakal"), Sprite("SakalTop") });

        // Switching back restores the male picks made earlier, so those choices survive the round
        // trip.
        Play("button ChangeGender true");
        Assert.Equal(1f, Find("BiyikText").GetComponent<Text>().color.a);
        Assert.Equal(new[] { "SkinMale2", "HairMale2", "Beard1", "Moustache1" }, new[] { Sprite("Player"), Sprite("Sac"), Sprite("Sakal"), Sprite("SakalTop") });
    }

    [Fact]
    public void ReadyKeepsTheAvatar()
    {
        Scenes.Start();
        Play("button StartClicked", "button ClickPlay", "button ChangeSkin 1", "button ChangeBeard 1", "button Ready");
        // After Ready the chosen sprites must be found in ChatManager's static fields, and the
        // creation panel must be closed.
        Assert.Equal("SkinMale2", ChatManager.Player.name);
        Assert.Equal("HairMale1", ChatManager.Sac.name);
        Assert.Equal("Moustache1", ChatManager.SakalTop.name);
        Assert.Equal("NoBeard", ChatManager.Sakal.name);
        Assert.NotNull(Find("DravafenPanel"));
        Assert.Null(Find("CharacterPanel"));
    }

    [Fact]
    public void IntoTheHall()
    {
        Scenes.Start();
        Play("button StartClicked", "button ClickPlay", "button Ready", "button HareketBilgileriSet");
        Assert.NotNull(Find("HareketBilgileri"));
        Assert.Null(Find("DravafenPanel"));
        Transform camera = Find("Main Camera").transform;
        Assert.False(camera.GetComponent<Animator>().enabled);
        // Vector3 defines no ==, and its Equals is exact, so positions are compared as ToString
        // text rounded to two decimals; 15.2999 and 15.3 both give "15.30".
        Assert.Equal(new Vector3(-37.5f, 15.3f, -46.7f).ToString(), camera.position.ToString());
        Assert.Equal(new Vector3(45, 0, 2).ToString(), camera.eulerAngles.ToString());

        // The expected end point is 3 more in x and 3 more in z than the start: D 2 less A 1 nets
        // one unit to the right, W 2 less S 1 nets one unit forward, and each net unit moves 3.
        Play("key D 2", "key A 1", "key W 2", "key S 1");
        Assert.Equal(new Vector3(-34.5f, 15.3f, -43.7f).ToString(), camera.position.ToString());
    }

    /// <summary>MouseEnter.Touch is static and stays set once a test has entered the hall, so this
    /// test clears it first to see the tables ignore the pointer before step 5.</summary>
    [Fact]
    public void ChooseATable()
    {
        MouseEnter.Touch = false;
        Scenes.Start();
        // The material is read once and kept, so each later assert sees the colour that the
        // hovering leaves on it.
        var box = Find("Masa2/Box001").GetComponent<Renderer>().material;
        Play("hover Masa2");
        // Before the hall has been entered, hovering does not highlight a table.
        Assert.Equal(Color.white, box.color);

        Play("button StartClicked", "button ClickPlay", "button Ready", "button HareketBilgileriSet", "hover Masa1", "hover Masa2");
        // After hovering Masa1 and then Masa2, Masa2's box is red; "hover" with no target then
        // returns it to white.
        Assert.Equal(Color.red, box.color);
        Play("hover");
        Assert.Equal(Color.white, box.color);

        Play("click Masa3");
        // Clicking a table stores its number and loads "Main".
        Assert.Equal(3, GameManager.Instance.TableID);
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void MainSceneStart()
    {
        Scenes.Start();
        Play("button StartClicked", "button ClickPlay", "button Ready", "button HareketBilgileriSet", "click Masa4");
        GameManager manager = GameManager.Instance;
        Assert.Equal(4, manager.TableID);
        Assert.Equal("Masa4", manager.Table.gameObject.name);
        Assert.Equal(4, manager.Table.ID);
        Assert.Same(UnityEngine.Object.FindObjectOfType<Player>(), manager.Player);
        // Exactly one GameManager may exist once "Main" is loaded.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<GameManager>());
    }

    [Fact]
    public void Walking()
    {
        IntoMain();
        Transform player = Find("Player").transform;
        Animator animator = player.GetComponent<Animator>();
        Play("key W 1");
        // With a precision argument, Assert.Equal rounds both values to that many decimals; after
        // "key W 1" the player must be at x = 6 and facing 90 degrees, with Run set.
        Assert.Equal(6, player.position.x, 3);
        Assert.Equal(90, player.eulerAngles.y, 1);
        Assert.True(animator.GetBool("Run"));

        // D turns the player to 180 degrees and ends at z = -3; after a second with no key, Run
        // must be false.
        Play("key D 0.5", "wait 1");
        Assert.Equal(-3, player.position.z, 3);
        Assert.Equal(180, player.eulerAngles.y, 1);
        Assert.False(animator.GetBool("Run"));
        // The camera must follow the player in x and z; its height is not checked.
        Assert.Equal(player.position.x, Camera.main.transform.position.x, 2);
        Assert.Equal(player.position.z, Camera.main.transform.position.z, 2);
    }

    [Fact]
    public void TableScore()
    {
        IntoMain();
        Play("wait 2");
        float points = Points("Masa3");
        Play("wait 3");
        // Three seconds of waiting must add 3 points, one per second, within 0.01.
        Assert.Equal(points + 3, Points("Masa3"), 0.01f);
        // The bar's first child is scaled to points / 900 along x, so 450 points give 0.5.
        Assert.Equal(Points("Masa3") / 900, Find("Bar3").transform.GetChild(0).localScale.x, 0.0001f);
    }

    [Fact]
    public void Chat()
    {
        IntoMain();
        Play("click Masa2");
        Assert.NotNull(Sound("Pop"));
        Assert.Equal("SkinMale1", Sprite("Skin"));
        Assert.Equal("HairMale1", Sprite("Hair"));
        Assert.Equal("JammerPhoto2", Sprite("TalkPeople2"));
        Play("wait 0.2");
        // After 0.2 seconds only four letters show, so the line is typed out over time; a key
        // press (W here) must finish it at once and must not move the player, who stays at zero.
        Assert.Equal("Merh", Shown("SpeechPanel"));
        Play("key W 1");
        Assert.Equal("Merhaba!", Shown("SpeechPanel"));
        Assert.Equal(Vector3.zero.ToString(), Find("Player").transform.position.ToString());

        Play("key Space", "wait 1");
        Assert.Equal("Selam.", Shown("SpeechPanel"));
        var other = Find("TalkPeople2").GetComponent<Image>();
        // On the second line the other speaker's image is on and shows Avatar2; on the third line
        // it is off again.
        Assert.True(other.enabled);
        Assert.Equal("Avatar2", other.overrideSprite.name);
        Play("key Space", "wait 1");
        Assert.Equal("Oyun nasıl gidiyor?", Shown("SpeechPanel"));
        Assert.False(other.enabled);
        Play("key Space", "wait 1", "key Space");
        // After the last Space, PanelChat must be gone and the player must have control again.
        Assert.Null(Find("PanelChat"));
        Assert.True(GameManager.Instance.Player.CanControl);

        // Reopened, the chat types its line once, with nothing left over from the closed one.
        Play("click Masa2", "wait 1.5");
        Assert.Equal("Oyun nasıl gidiyor?", Shown("SpeechPanel"));
    }

    [Fact]
    public void Events()
    {
        IntoMain();
        OnlyEvent("Bahşiş");
        Play("key E");
        // With only this event left, E must start it, show its message and turn the quest canvas
        // on.
        Assert.Equal("Yerdeki bahşişi al", Shown("MessageText"));
        var quest = UnityEngine.Object.FindObjectOfType<CanvasController>();
        Assert.True(quest.GetComponent<Canvas>().enabled);
        Assert.Equal("Bahşiş", Shown("Title"));
        Play("button PanelShowHide");
        Assert.Equal("Yerdeki bahşişi al", Shown("PanelTextContent"));
        Play("wait 2.1");
        // TimerText must read 18 whole seconds 2.1 seconds after E.
        Assert.Equal("18", Shown("TimerText"));

        Play("click Bahsis", "wait 0.05");
        // Masa1, the table chosen in IntoMain, must end exactly 100 points ahead of Masa3 to two
        // decimal places once the tip is clicked.
        Assert.Equal(Points("Masa3") + 100, Points("Masa1"), 2);
        Assert.Equal("Görev tamamlandı", Shown("MessageText"));
        Assert.False(quest.GetComponent<Canvas>().enabled);
        Assert.False(EventManager.Instance.EventActive);
        // The finished event is removed, which leaves the list empty because OnlyEvent left just
        // that one.
        Assert.Empty(EventManager.Instance.Events);
    }

    [Fact]
    public void GuitarEvent()
    {
        IntoMain();
        AudioSource guitar = Sound("Guitar");
        Assert.NotNull(guitar);
        OnlyEvent("Gitar");
        Play("key E", "wait 2.1", "click Dolap");
        // Clicking Dolap before Gitar only shows a hint; after Gitar is picked up, and so removed
        // from the scene, the same click stops the Guitar sound, starts BrokenGuitar and ends the
        // event.
        Assert.Equal("Önce gitarı al", Shown("MessageText"));
        Play("wait 2.1", "click Gitar");
        Assert.Null(Find("Gitar"));
        Play("click Dolap", "wait 0.05");
        Assert.False(guitar.isPlaying);
        Assert.NotNull(Sound("BrokenGuitar"));
        Assert.False(EventManager.Instance.EventActive);
    }

    [Fact]
    public void Messages()
    {
        IntoMain();
        // Two seconds of S take the player away from Pikachu, so the click must give the far-away
        // error, with ErrorIcon on a black panel that is gone 2 seconds later.
        Play("key S 2", "click Pikachu");
        GameObject panel = Find("MessagePanel");
        Assert.Equal(new Color(0, 0, 0), panel.GetComponent<Image>().color);
        Assert.Equal("Çok uzaktayım", Shown("MessageText"));
        Assert.Equal("ErrorIcon", Sprite("MessageIcon"));
        Play("wait 2");
        Assert.Null(Find("MessagePanel"));

        Play("key E");
        Assert.Equal(new Color(0, 0, 0), Find("MessageText").GetComponent<Text>().color);
        Assert.Equal("InfoIcon", Sprite("MessageIcon"));
        // Only the blue channel of the panel colour is checked, and it must be at least 1.
        Assert.True(Find("MessagePanel").GetComponent<Image>().color.b >= 1);
    }

    [Fact]
    public void Sounds()
    {
        IntoMain();
        Play("click Pikachu");
        AudioSource pika = Sound("Pika");
        Assert.Equal(0.8f, pika.volume);
        Assert.Same(Find("Player").transform, pika.transform.parent);
        Assert.Equal(Vector3.zero.ToString(), pika.transform.localPosition.ToString());
        Play("wait 1");
        // Assert.Null would test the reference, which still exists; the Object == operator treats
        // a destroyed source as null, so this asserts that the source has been destroyed after a
        // second.
        Assert.True(pika == null);
    }

    [Fact]
    public void Pikachu()
    {
        IntoMain();
        Play("click Pikachu", "click Pikachu");
        // Two quick clicks must leave two Pika sources, one per click; the third click must play
        // Pikacu.
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<AudioSource>().Count(a => a.clip.name == "Pika"));
        Play("click Pikachu");
        Assert.NotNull(Sound("Pikacu"));
        // The effect must appear between 0.45 and 0.55 seconds after the third click; its child
        // "bo" comes 2.1 seconds later, and GalrovoHoca(Clone) 0.4 seconds after that, at a fixed
        // spot with scale 2.5.
        Play("wait 0.45");
        Assert.Null(Find("KesikElektrik(Clone)"));
        Play("wait 0.1");
        Assert.NotNull(Find("KesikElektrik(Clone)"));
        Assert.Null(Find("KesikElektrik(Clone)/bo"));
        Play("wait 2.1");
        Assert.NotNull(Find("KesikElektrik(Clone)/bo"));
        Assert.Null(Find("GalrovoHoca(Clone)"));
        Play("wait 0.4");
        Transform galrovo = Find("GalrovoHoca(Clone)").transform;
        Assert.Equal(new Vector3(-2.91f, -3.77f, 14.12f).ToString(), galrovo.position.ToString());
        Assert.Equal(2.5f, galrovo.localScale.x);
        // Five seconds on, a new click must find the effect gone, with neither Pikacu nor Pika
        // playing.
        Play("wait 5", "click Pikachu");
        Assert.Null(Find("KesikElektrik(Clone)"));
        Assert.Null(Sound("Pikacu"));
        Assert.Null(Sound("Pika"));
    }

    [Fact]
    public void GameClock()
    {
        IntoMain();
        Play("wait 20");
        // Twenty seconds of waiting must show one game minute, so the clock runs at 3 game seconds
        // per second.
        Assert.Equal("00:01:00", Shown("Clock"));
    }

    [Fact]
    public void PathWalker()
    {
        IntoMain();
        var walker = UnityEngine.Object.FindObjectOfType<YolBulucu>();
        var seen = new System.Collections.Generic.List<int> { walker.currentPathIndex };
        // Frames are stepped one at a time so that every change of currentPathIndex is seen; the
        // 600-frame cap ends the loop if the walker never stops.
        for (int frame = 0; frame < 600 && walker.StartMoving; frame++)
        {
            Engine.Step();
            if (walker.currentPathIndex != seen.Last())
                seen.Add(walker.currentPathIndex);
        }
        // Each new index is recorded once: 0, then 1, then 2, then back to 0 once the walker has
        // stopped within minimumDistance of Yol3.
        Assert.Equal(new[] { 0, 1, 2, 0 }, seen);
        Assert.False(walker.StartMoving);
        Assert.True(Vector3.Distance(walker.transform.position, Find("Yol3").transform.position) < walker.minimumDistance);
    }

    [Fact]
    public void CharacterAnimation()
    {
        IntoMain();
        Animator animator = Find("Garson").GetComponent<Animator>();
        Assert.Equal(1.5f, animator.speed);
        Assert.Equal(2f, animator.GetFloat("AnimNum"));
    }

    [Fact]
    public void Cursor()
    {
        IntoMain();
        Play("hover");
        Assert.Equal("MouseNormal", UnityEngine.Cursor.current.name);
        Play("hover Pikachu");
        Assert.Equal("MouseInvestigate", UnityEngine.Cursor.current.name);
        // The button is held for exactly one engine frame and released with no further step, so
        // the cursor checked is the one set during the held frame.
        Input.PointAt(null);
        Input.SetMouseButton(0, true);
        Engine.Step();
        Input.SetMouseButton(0, false);
        Assert.Equal("MouseClick", UnityEngine.Cursor.current.name);
    }
}
