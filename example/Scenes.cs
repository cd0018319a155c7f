// The example host's scenes: what Unity would load from the game's scene files, built in code with
// every object that a script finds by name or tag or names in a field. The art is blank
// placeholders: sprites, textures and audio clips with only a name (and a length).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The first scene: menus, character creation and the hall of tables.</summary>
    public const string First = "Menu";

    /// <summary>The layer of everything the player can click in "Main", which the cursor watches.</summary>
    public const int ClickableLayer = 8;

    /// <summary>Registers both scenes and the sound pack, then loads the first scene and runs its
    /// first frame.</summary>
    public static void Start()
    {
        // Reset comes first, so calling Start again begins from an empty engine.
        Engine.Reset();
        // Builders are only registered here. Each scene is built when Engine.Load is called for
        // it.
        Engine.RegisterScene(First, BuildFirst);
        Engine.RegisterScene("Main", BuildMain);
        var pack = new SoundPack { name = "Sounds" };
        // These are clip lengths in seconds.
        var lengths = new Dictionary<string, float> { { "Pop", 0.3f }, { "Guitar", 60 }, { "BrokenGuitar", 2 }, { "Pika", 1 }, { "Pikacu", 2 } };
        foreach (var clip in lengths)
            pack.Sounds.Add(new Sound { name = clip.Key, clip = new AudioClip(clip.Key, clip.Value), volume = 80 });
        // Resources.LoadAll matches the exact path or anything under it, so both "SoundPack" and
        // "SoundPack/Sounds" find this pack.
        Resources.Add("SoundPack/Sounds", pack);
        // Load builds the scene and runs Awake. The Step then runs Start, so Main's first screen
        // shows the scene as it looks once started.
        Engine.Load(First);
        Engine.Step();
    }

    static void BuildFirst()
    {
        GameObject camera = Node("Main Camera", null, 0, 10, -60);
        // The MainCamera tag is what makes this camera Camera.main, which Input.PointAt and
        // Engine.MouseMessages use.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        // Disabled, so Engine.Step neither starts nor updates CameraController until a script
        // enables it.
        camera.AddComponent<CameraController>().enabled = false;

        Node("GamePanel");
        GameObject characterPanel = Node("CharacterPanel");
        GameObject anaPanel = Node("AnaPanel", characterPanel);
        Picture("MusicButton", anaPanel).color = new Color(0.2f, 0.6f, 1);
        GameObject creditPanel = Node("CreditPanel", characterPanel);
        GameObject profilePanel = Node("ProfilePanel", characterPanel);
        Label("SakalText", profilePanel, "Sakal");
        Label("BiyikText", profilePanel, "Bıyık");
        GameObject playerPanel = Node("PlayerPanel", characterPanel);
        var create = Node("CharacterCreation").AddComponent<CreateCharacter>();
        create.maleSkins = Sprites("SkinMale1", "SkinMale2", "SkinMale3");
        create.femaleSkins = Sprites("SkinFemale1", "SkinFemale2");
        create.maleHairs = Sprites("HairMale1", "HairMale2", "HairMale3");
        create.femaleHairs = Sprites("HairFemale1", "HairFemale2");
        create.beards = Sprites("NoBeard", "Beard1", "Beard2");
        create.beardsTop = Sprites("NoMoustache", "Moustache1", "Moustache2");
        // Each base image starts on the first entry of its list: SkinMale1, HairMale1, NoBeard and
        // NoMoustache.
        create.playerBase = Picture("Player", playerPanel, create.maleSkins[0]).gameObject;
        create.hairBase = Picture("Sac", playerPanel, create.maleHairs[0]).gameObject;
        create.beardBase = Picture("Sakal", playerPanel, create.beards[0]).gameObject;
        create.beardTop = Picture("SakalTop", playerPanel, create.beardsTop[0]).gameObject;
        // Inactive objects and their children are skipped by Engine.Active and Wake, so these
        // panels are neither shown nor run until activated.
        creditPanel.SetActive(false);
        profilePanel.SetActive(false);
        playerPanel.SetActive(false);
        Node("DravafenPanel");
        Node("HareketBilgileri");

        GameObject ui = Node("UI");
        var buttons = ui.AddComponent<ButtonManager>();
        buttons.AnaPanel = anaPanel;
        buttons.CreditPanel = creditPanel;
        buttons.ProfilePanel = profilePanel;
        buttons.PlayerPanel = playerPanel;
        ui.AddComponent<GUIController>();

        for (int i = 1; i <= 4; i++)
        {
            // The x position is -45.5 + 4i, which puts Masa1 to Masa4 at -41.5, -37.5, -33.5 and
            // -29.5, all at z = -32.
            GameObject table = Clickable("Masa" + i, -45.5f + 4 * i, -32);
            table.AddComponent<MouseEnter>();
            // Box001 has a Renderer, so Screen prints a colour line for each table, such as
            // "Masa2/Box001".
            Node("Box001", table, -45.5f + 4 * i, 0, -32).AddComponent<Renderer>();
        }
    }

    static void BuildMain()
    {
        GameObject player = Node("Player");
        player.AddComponent<Animator>();
        player.AddComponent<Player>();
        GameObject camera = Node("Main Camera", null, 0, 30, 0);
        camera.tag = "MainCamera";
        // A pitch of 90 degrees points the camera straight down from a height of 30.
        camera.transform.eulerAngles = new Vector3(90, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<FollowCam>().Player = player.transform;
        var cursor = camera.AddComponent<CustomCursor>();
        cursor.MouseNormal = new Texture2D("MouseNormal");
        cursor.MouseClick = new Texture2D("MouseClick");
        cursor.MouseInvestigate = new Texture2D("MouseInvestigate");
        // Bit 8 gives a mask of 256, matching the layer that Clickable assigns.
        cursor.layerMask = 1 << ClickableLayer;

        GameObject hud = Node("HUD");
        var tables = new List<Table>();
        // Each row holds table x, table z, seat x and seat z. For example, row 3 places Masa3 at
        // (-14, 0) and its Seat at (-13, 0).
        float[][] places = { new float[] { 5, 0, 4, 0 }, new float[] { 0, 6, 0, 5 }, new float[] { -14, 0, -13, 0 }, new float[] { 0, -14, 0, -13 } };
        for (int i = 1; i <= 4; i++)
        {
            float[] at = places[i - 1];
            GameObject go = Clickable("Masa" + i, at[0], at[1]);
            Node("Seat", go, at[2], 0, at[3]);
            var table = go.AddComponent<Table>();
            table.ID = i;
            table.JammerName = "Jammer" + i;
            table.JammerPhoto = new Sprite("JammerPhoto" + i);
            tables.Add(table);
            var chat = go.AddComponent<ChatManager>();
            chat.ITalks = new List<string> { "Merhaba!", "Oyun nasıl gidiyor?" };
            chat.TargetCharTalks = new List<string> { "Selam.", "Fena değil." };
            chat.TargetCharAvatar = new Sprite("Avatar" + i);
            // Each table gets a HUD bar whose only child, BarFill, is the first child that Screen
            // reads.
            GameObject bar = Node("Bar" + i, hud);
            bar.AddComponent<TableBar>().Table = go;
            Node("BarFill", bar);
        }
        // Masalar carries the chat lines used for the player's own table, separate from the four
        // tables' lines.
        var own = Node("Masalar").AddComponent<ChatManager>();
        own.ITalks = new List<string> { "Masamız hazır.", "Hadi başlayalım." };
        own.TargetCharTalks = new List<string> { "Süper!", "Başlayalım." };

        GameObject manager = Node("Manager");
        // Both chat and message prefabs are kept out of the scene and are only instantiated by
        // scripts.
        manager.AddComponent<GameObjectManager>().CanvasChatPanel = Prefab("CanvasChat", "PanelChat", "SpeechPanel", "TalkPeople2", "Skin", "Beard", "Hair", "Mustage");
        var events = manager.AddComponent<EventManager>();
        var messages = manager.AddComponent<MessageManager>();
        messages.Message = Prefab("MessageCanvas", "MessagePanel", "MessageText", "MessageIcon");
        messages.ErrorImage = new Sprite("ErrorIcon");
        messages.InfoImage = new Sprite("InfoIcon");
        manager.AddComponent<SoundManager>();
        manager.AddComponent<Yukle>();
        // The clock label starts empty. HourToGame writes into it.
        manager.AddComponent<HourToGame>().text = Label("Clock", hud, "");

        // Every event gets the defaults set in Event; only the fields changed after it differ.
        events.Events.Add(Event<EventBase>("Bahşiş", "Yerdeki bahşişi al", Clickable("Bahsis", 4, -4)));
        var turnBack = Event<EventBase>("Tepsi", "Tepsiyi al ve masana dön", Clickable("Tepsi", -3, 3));
        turnBack.TurnBack = true;
        events.Events.Add(turnBack);
        var prank = Event<EventBase>("Şaka", "Kovayı devir", Clickable("Kova", 3, 3));
        prank.WeAffect = false;
        // tables[1] is Masa2.
        prank.Other = tables[1];
        events.Events.Add(prank);
        var guitar = Event<GuitarEvent>("Gitar", "Gitarı dolaba sakla", Clickable("Gitar", -4, 0));
        guitar.HideSection = Clickable("Dolap", 0, -4);
        guitar.PickupMessage = "Önce gitarı al";
        events.Events.Add(guitar);

        GameObject quest = Node("QuestCanvas");
        quest.AddComponent<Canvas>();
        quest.AddComponent<CanvasController>();
        Label("PanelTextContent", Node("PanelText", Node("PanelTam", quest)), "");
        Label("TimerText", quest, "");
        Label("Title", quest, "");

        // Pikachu sits at (-4, -4), while Bahsis sits at (4, -4).
        var pikachu = Clickable("Pikachu", -4, -4).AddComponent<Pikacu>();
        pikachu.KesikElektrik = Node("KesikElektrik");
        pikachu.KesikElektrik.AddComponent<Image>().color = new Color(0, 0, 0, 0.8f);
        Image bo = Picture("bo", pikachu.KesikElektrik, new Sprite("Bo"));
        bo.gameObject.SetActive(false);
        pikachu.KesikElektrik.AddComponent<Elektrik>().bo = bo;
        pikachu.GalrovoHoca = Node("GalrovoHoca");
        pikachu.GalrovoHoca.AddComponent<Renderer>();
        // Both objects leave the root list, so Engine.Active and Wake ignore them: they are
        // neither shown nor woken while out of the scene.
        Engine.KeepOutOfScene(pikachu.KesikElektrik);
        Engine.KeepOutOfScene(pikachu.GalrovoHoca);

        GameObject waiter = Node("Garson", null, 8, 0, -8);
        waiter.AddComponent<Animator>();
        var animation = waiter.AddComponent<AIAnimator>();
        animation.animIndex = 2;
        animation.speedFactor = 1.5f;
        var walker = Node("Yolcu", null, 10, 0, 10).AddComponent<YolBulucu>();
        walker.Player = walker.transform;
        // The waypoints run (10, 20), then (20, 20), then (20, 10), starting from Yolcu at (10,
        // 10).
        walker.Yollar = new[] { Node("Yol1", null, 10, 0, 20).transform, Node("Yol2", null, 20, 0, 20).transform, Node("Yol3", null, 20, 0, 10).transform };
        walker.StartMoving = true;
    }

    /// <summary>A prefab, kept out of the scene: a tagged root, a panel with an image, and in the
    /// panel a text, then images. ChatManager and MessageManager instantiate these.</summary>
    static GameObject Prefab(string tag, string panelName, string textName, params string[] images)
    {
        GameObject canvas = Node(tag);
        // The tag equals the root's name, for example "CanvasChat".
        canvas.tag = tag;
        GameObject panel = Node(panelName, canvas);
        panel.AddComponent<Image>();
        Label(textName, panel, "");
        foreach (string name in images)
            Picture(name, panel);
        Engine.KeepOutOfScene(canvas);
        return canvas;
    }

    static T Event<T>(string title, string content, GameObject target) where T : EventBase
    {
        var e = Node("Event " + title).AddComponent<T>();
        e.Title = title;
        e.Content = content;
        e.Target = target;
        // These shared defaults are 20 seconds of event time, a distance of 8, 100 points and a
        // stun duration of 10.
        e.EventTime = 20;
        e.Distance = 8;
        e.Point = 100;
        e.StunDuration = 10;
        e.WeAffect = true;
        return e;
    }

    static GameObject Node(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        // Position is set after parenting, so x, y and z are world coordinates even for children;
        // Seat, for example, gets the seat coordinates from the table row.
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static GameObject Clickable(string name, float x, float z)
    {
        GameObject go = Node(name, null, x, 0, z);
        // Layer 8 with a radius-1 sphere collider lets Physics.Raycast from the pointer hit the
        // object, and CustomCursor's layer mask match it.
        go.layer = ClickableLayer;
        go.AddComponent<SphereCollider>().radius = 1;
        return go;
    }

    static Image Picture(string name, GameObject parent, Sprite sprite = null)
    {
        var image = Node(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The sprites keep the order of the names, so index 0 is the first name given.
    /// </summary>
    static List<Sprite> Sprites(params string[] names) { return names.Select(n => new Sprite(n)).ToList(); }
}
