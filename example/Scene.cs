// The host's part, as the engine and the SDK would do it on a device: builds the scene that the
// app's Unity scene holds, with the real scripts of src/ and their fields set as the scene sets
// them (clips, textures and skins are blank placeholders: a name, a length), and runs the host's
// events: cards found and lost, touches, time, Animator states, animation events and poses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Scene
{
    /// <summary>
    /// Every GameObject made by Add, keyed by its name. A later Add with the same name replaces the
    /// earlier entry. The found, lost, state, event, pose and look commands look up their second
    /// word here.
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// Parent of every card and of the camera, word, builder, button and rexSound objects.
    /// </summary>
    GameObject root;

    public Scene()
    {
        Player.Reset();
        root = new GameObject("scene");
        // The root stays inactive until every field has been set, so, as in Unity, no script's
        // Awake or Start runs while its inspector fields are still empty.
        root.SetActive(false);

        // CameraScreen requires shakeplusguitezture, which is added before it in this list.
        GameObject camera = Add("camera", root, typeof(Camera), typeof(WebCamBehaviour), typeof(Thinksquirrel.Utilities.CameraShake),
            typeof(shakeGuitezture), typeof(shakeplusguitezture), typeof(CameraScreen), typeof(GUIManager), typeof(ScrollBarInfo), typeof(TrackablePoseSync));
        // GUIManager copies this skin into its static _skin in Awake, and every tracker's button
        // and hint draw with it.
        Set(camera.GetComponent<GUIManager>(), "skin", new GUISkin());
        Set(camera.GetComponent<ScrollBarInfo>(), "skin", new GUISkin(), "RowBackgroundTexture", new Texture2D("infoRow"));

        // The empty suffix builds the first set of cards and "1" builds the second. For example,
        // "1" gives the card "bigrex1" with the script BigBigRexEventTracker1.
        foreach (string set in new[] { "", "1" })
        {
            BigRex("bigrex" + set, set);
            Raptor("raptor" + set, set);
            LongNeck("collo" + set, set);
            Rex("trex" + set, set);
            Pterodactyl("ptero" + set, set);
            Triceratops("tric" + set, set);
        }
        // suonobaseRex starts its clip again whenever it is not playing, so it sits outside the
        // T-rex card, whose loss would silence it for one frame only.
        Set(Add("rexSound", root, typeof(AudioSource), typeof(suonobaseRex)).GetComponent<suonobaseRex>(), "song", Clip("rexTheme"));

        // Builds two video cards, video and video2, each with a child player whose video is 5
        // seconds long.
        foreach (string video in new[] { "video", "video2" })
            Add(video + ".player", Card(video, typeof(TrackableEventHandler)), typeof(VideoPlaybackBehaviour), typeof(MeshRenderer))
                .GetComponent<VideoPlaybackBehaviour>().VideoPlayer.length = 5;

        // word gets a child named Text, while word2 has no children.
        GameObject word = Add("word", root, typeof(WordBehaviour), typeof(MeshRenderer));
        Add("Text", word, typeof(MeshRenderer));
        word.AddComponent<TurnOffWordBehaviour>();
        Add("word2", root, typeof(WordBehaviour), typeof(MeshRenderer), typeof(TurnOffWordBehaviour));
        Add("builder", root, typeof(UserDefinedTargetBuildingBehaviour));
        Add("button", root, typeof(VirtualButtonBehaviour));

        root.SetActive(true);
        // One frame runs before the first input line is read.
        Player.Frame();
    }

    /// <summary>
    /// The tracker's Audio1 is the card's own looping theme source and Audio2 is the steps child's
    /// source. The rex's a field points at the card's source too, not at the rex's own.
    /// </summary>
    void BigRex(string card, string set)
    {
        GameObject target = Card(card, Script("BigBigRexEventTracker" + set));
        GameObject rex = Add(card + ".rex", target, typeof(Animation), typeof(AudioSource), Script("ActionBigBigRex" + set));
        GameObject rexmesh = Add(card + ".rexmesh", rex, typeof(MeshRenderer), typeof(Collider));
        GameObject fumo = Add(card + ".fumo", target, typeof(ParticleEmitter), typeof(MeshRenderer));
        GameObject steps = Add(card + ".steps", target, typeof(AudioSource));
        Set(target.GetComponent(Script("BigBigRexEventTracker" + set)), "rex", rex, "rexmesh", rexmesh, "fumo", fumo,
            "clip", Clip("step"), "clip1", Clip("grunt"), "Audio1", target.audio, "Audio2", steps.audio);
        Set(rex.GetComponent(Script("ActionBigBigRex" + set)), "rex", rex, "a", target.audio, "fumowwewewe", fumo,
            "urloLungo", Clip("roarLong"), "urloMedio", Clip("roarMedium"), "urloPiccolo", Clip("roarShort"),
            "passo", Clip("step"), "g1", Clip("grunt1"), "g2", Clip("grunt2"), "g3", Clip("grunt3"));
    }

    /// <summary>
    /// The ball's 1.2 s clip sets how long RaptorEventTracker waits after a tap before it fires
    /// start_action.
    /// </summary>
    void Raptor(string card, string set)
    {
        GameObject target = Card(card, Script("RaptorEventTracker" + set));
        GameObject raptor = Add(card + ".raptor", target, typeof(Animator), typeof(AudioSource), typeof(MeshRenderer), Script("ActionRaptor" + set));
        GameObject palla = Add(card + ".palla", target, typeof(Animation), typeof(MeshRenderer));
        palla.animation.clip = new AnimationClip("pallaVeloci", 1.2f);
        GameObject bistecca = Add(card + ".bistecca", target, typeof(MeshRenderer), typeof(AudioSource), Script("tonfoSaundBistecca" + set));
        Set(target.GetComponent(Script("RaptorEventTracker" + set)), "raptor", raptor, "palla", palla, "bistecca", bistecca,
            "anim", raptor.GetComponent<Animator>());
        Set(raptor.GetComponent(Script("ActionRaptor" + set)), "raptor", raptor, "wof", Clip("wof"), "eat", Clip("eat"),
            "roar", Clip("roar"), "smell", Clip("smell"));
        Set(bistecca.GetComponent(Script("tonfoSaundBistecca" + set)), "tonfo", Clip("thud"));
    }

    /// <summary>
    /// The roars play through voice, a child of the neck object, rather than through the neck's own
    /// AudioSource.
    /// </summary>
    void LongNeck(string card, string set)
    {
        GameObject target = Card(card, Script("ColloLungoEventTracker" + set));
        GameObject collo = Add(card + ".collo", target, typeof(Animator), typeof(AudioSource), typeof(MeshRenderer), Script("ColloLungoAction" + set));
        GameObject voice = Add(card + ".voice", collo, typeof(AudioSource));
        Set(target.GetComponent(Script("ColloLungoEventTracker" + set)), "colloLungo", collo, "anim", collo.GetComponent<Animator>());
        Set(collo.GetComponent(Script("ColloLungoAction" + set)), "collo", collo, "a", voice.audio,
            "roarSound", Clip("roar"), "urloWakeUp", Clip("wakeUp"), "mangia", Clip("eating"));
    }

    /// <summary>
    /// Both sets get the rex and stego Animator objects. Only the first set also gets the small and
    /// big rex.
    /// </summary>
    void Rex(string card, string set)
    {
        GameObject target = Card(card, Script("RexEventTracker" + set));
        GameObject rex = Add(card + ".rex", target, typeof(Animator), typeof(AudioSource), typeof(MeshRenderer), Script("animationmanagertrex" + set));
        GameObject stego = Add(card + ".stego", target, typeof(Animator), typeof(AudioSource), typeof(MeshRenderer), Script("stegoAnimationManager" + set));
        Set(target.GetComponent(Script("RexEventTracker" + set)), "rex", rex, "anim", rex.GetComponent<Animator>());
        Set(rex.GetComponent(Script("animationmanagertrex" + set)), "rex", rex, "roarhigh", Clip("roarHigh"),
            "roarbig", Clip("roarBig"), "morso", Clip("bite"), "passo", Clip("step"));
        Set(stego.GetComponent(Script("stegoAnimationManager" + set)), "stego", stego, "roar", Clip("stegoRoar"), "passo", Clip("stegoStep"));
        // The second set stops here, so rexSmall and rexBig exist once only.
        if (set != "") return;
        GameObject rexSmall = Add(card + ".rexSmall", target, typeof(MeshRenderer), typeof(ActionTrexSmall));
        GameObject rexBig = Add(card + ".rexBig", target, typeof(MeshRenderer), typeof(AudioSource), typeof(ActionTrexHigh));
        // Both scripts get the same values, and rexBig and rexSmall let each script reach the
        // other object.
        foreach (GameObject g in new[] { rexSmall, rexBig })
            Set(g.GetComponent<MonoBehaviour>(), "rexBig", rexBig, "rexSmall", rexSmall, "urloLungo", Clip("roarLong"), "urloMedio", Clip("roarMedium"),
                "urloPiccolo", Clip("roarShort"), "passo", Clip("step"), "g1", Clip("grunt1"), "g2", Clip("grunt2"), "g3", Clip("grunt3"));
    }

    void Pterodactyl(string card, string set)
    {
        GameObject target = Card(card, Script("VolatileEventTracker" + set));
        GameObject vola = Add(card + ".ptero", target, typeof(Animator), typeof(AudioSource), typeof(MeshRenderer), Script("managerAnimation" + set));
        Set(target.GetComponent(Script("VolatileEventTracker" + set)), "vola", vola, "anim", vola.GetComponent<Animator>());
        Set(vola.GetComponent(Script("managerAnimation" + set)), "vola", vola, "roar", Clip("pteroRoar"), "fly", Clip("wings"), "roarBig", Clip("pteroRoarBig"));
    }

    /// <summary>
    /// The charge clip is 4 s long. vetro is the broken-glass texture the tracker is given.
    /// </summary>
    void Triceratops(string card, string set)
    {
        GameObject target = Card(card, Script("TriceratopoEventTracker" + set));
        GameObject tric = Add(card + ".tric", target, typeof(Animation), typeof(MeshRenderer), Script("ActionTriceratopo" + set));
        tric.animation.clip = new AnimationClip("charge", 4);
        Set(target.GetComponent(Script("TriceratopoEventTracker" + set)), "tric", tric, "vetro", new Texture2D("brokenGlass"));
        Set(tric.GetComponent(Script("ActionTriceratopo" + set)), "tric", tric, "glassEffect", Clip("glass"),
            "urlo1", Clip("roar1"), "urlo2", Clip("roar2"), "urlo3", Clip("roar3"));
    }

    /// <summary>An image target: its TrackableBehaviour, its tracker and its sound.</summary>
    GameObject Card(string card, Type tracker)
    {
        // The card's name is also its TrackableName, and found and lost find the card by this
        // name.
        GameObject target = Add(card, root, typeof(TrackableBehaviour), tracker, typeof(AudioSource));
        target.GetComponent<TrackableBehaviour>().TrackableName = card;
        // The theme clip is named after the card plus "Theme" and loops. The trackers start it
        // from the card's AudioSource when the card is found.
        target.audio.clip = Clip(card + "Theme");
        target.audio.loop = true;
        return target;
    }

    GameObject Add(string name, GameObject parent, params Type[] components)
    {
        GameObject g = new GameObject(name);
        // The parent is set before any component is added. Components are added in the order they
        // are listed.
        g.transform.parent = parent.transform;
        foreach (Type t in components) g.AddComponent(t);
        // A duplicate name overwrites the dictionary entry, but the older object stays in the
        // hierarchy.
        objects[name] = g;
        return g;
    }

    /// <summary>A script of src/ by name, for the second set of cards (the X1 classes).</summary>
    static Type Script(string name) { return typeof(TrackablePoseSync).Assembly.GetType(name); }

    /// <summary>
    /// A one-second placeholder clip that has only a name.
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip(name, 1); }

    /// <summary>Sets public fields by name, as the scene's inspector values would.</summary>
    static void Set(object component, params object[] values)
    {
        // values alternate a field name and its value. For example, ("rex", rex, "anim", animator)
        // sets two fields. An odd count throws IndexOutOfRangeException at the last name.
        for (int i = 0; i < values.Length; i += 2)
            component.GetType().GetField((string)values[i]).SetValue(component, values[i + 1]);
    }

    // ---- the host's events ----

    public void Frames(float seconds)
    {
        // Runs as many frames as the time covers, rounded. With FrameTime 0.02, "wait 1" runs 50
        // frames. A time under half a frame, or a negative time, runs none.
        for (int i = (int)Math.Round(seconds / Player.FrameTime); i > 0; i--) Player.Frame();
    }

    void Touches(params Touch[] frames)
    {
        // Each touch gets a frame of its own, and the list is cleared afterwards so later frames
        // see no touch.
        foreach (Touch t in frames)
        {
            Input.touches = new[] { t };
            Player.Frame();
        }
        Input.touches = new Touch[0];
    }

    static Touch Touch(TouchPhase phase, float x, float y, float dy)
    {
        // deltaTime is one frame, to match Touches running one frame per touch.
        return new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(0, dy), deltaTime = Player.FrameTime };
    }

    /// <summary>
    /// Uses the invariant culture, so "0.5" parses whatever the machine's locale is. Bad text
    /// throws FormatException, which Run reports.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one event and the frames after it; an unknown command or name is said and skipped.</summary>
    public void Run(string line)
    {
        try
        {
            Event(line);
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("bad command: " + line);
        }
    }

    void Event(string line)
    {
        // Splits on any whitespace and drops the empty pieces, so extra spaces between words don't
        // matter.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        GameObject g = null;
        // These commands need a name as their second word. Without one, w[1] throws and the line
        // becomes "bad command". look with no name skips the lookup and lists every object.
        if (new[] { "found", "lost", "state", "event", "pose" }.Contains(w[0]) || (w[0] == "look" && w.Length > 1))
            if (!objects.TryGetValue(w[1], out g))
            {
                Console.WriteLine("unknown name: " + w[1]);
                return;
            }
        switch (w[0])
        {
            case "found":
            case "lost":
                // found sets TRACKED and lost sets NOT_FOUND. The card's tracker reacts, and then
                // one frame runs.
                g.GetComponent<TrackableBehaviour>().SetStatus(w[0] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
                Player.Frame();
                break;
            case "tap":
                // Without both x and y, the tap lands at the screen's centre. A single number also
                // taps the centre, because w.Length is then 2.
                float x = w.Length > 2 ? Number(w[1]) : Screen.width / 2, y = w.Length > 2 ? Number(w[2]) : Screen.height / 2;
                Touches(Touch(TouchPhase.Began, x, y, 0), Touch(TouchPhase.Ended, x, y, 0));
                break;
            case "drag":
            case "flick":
                // Takes x, y and dy. For example, "flick 100 200 -50" gives Began at (100,200),
                // Moved to (100,150) with delta -50, and Ended there with delta -50. drag ends
                // with delta 0.
                float dy = Number(w[3]);
                Touches(Touch(TouchPhase.Began, Number(w[1]), Number(w[2]), 0), Touch(TouchPhase.Moved, Number(w[1]), Number(w[2]) + dy, dy),
                        Touch(TouchPhase.Ended, Number(w[1]), Number(w[2]) + dy, w[0] == "flick" ? dy : 0));
                break;
            case "wait":
                Frames(Number(w[1]));
                break;
            case "state":
                Animator animator = g.GetComponent<Animator>();
                // Words before the first name=value form the state name, and every name=value word
                // becomes a float. For example, "state trex.rex runFW speed=0.5" sets the state to
                // runFW and speed to 0.5.
                animator.state = string.Join(" ", w.Skip(2).TakeWhile(x => !x.Contains("=")));
                foreach (string curve in w.Skip(2).Where(x => x.Contains("=")))
                    animator.SetFloat(curve.Split('=')[0], Number(curve.Split('=')[1]));
                Player.Frame();
                break;
            case "event":
                // Calls the method named by the third word on the named object's scripts, as an
                // animation event would.
                g.SendMessage(w[2]);
                Player.Frame();
                break;
            case "pose":
                QCARManagerImpl.PoseData pose = new QCARManagerImpl.PoseData { position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])) };
                // The orientation needs all three angles. With fewer, the pose faces with the
                // identity rotation.
                pose.orientation = w.Length > 7 ? Quaternion.Euler(Number(w[5]), Number(w[6]), Number(w[7])) : Quaternion.identity;
                QCARManagerImpl.UpdatePose(g.GetComponent<TrackableBehaviour>(), pose);
                Player.Frame();
                break;
            case "center":
                // "target" selects TARGET and any other word selects CAMERA. No frame runs.
                QCARManagerImpl.WorldCenter = w[1] == "target" ? QCARManagerImpl.WorldCenterMode.TARGET : QCARManagerImpl.WorldCenterMode.CAMERA;
                break;
            case "look":
                // With a name, lists that object and all its descendants, inactive ones included.
                // Without one, lists every object Add has made.
                foreach (GameObject o in g != null ? g.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject) : objects.Values)
                    Console.WriteLine(Describe(o));
                break;
            case "gui":
                Console.WriteLine("gui: " + string.Join(", ", Player.Drawn));
                break;
            default:
                Console.WriteLine("unknown command: " + w[0]);
                break;
        }
    }

    /// <summary>
    /// Builds one line, such as "trex.rex: active, shown, at ..., animator on in runFW". Sound
    /// appears only while playing, and animation only while a clip plays.
    /// </summary>
    public static string Describe(GameObject g)
    {
        List<string> parts = new List<string> { g.activeInHierarchy ? "active" : "inactive" };
        if (g.renderer) parts.Add(g.renderer.enabled ? "shown" : "hidden");
        parts.Add("at " + g.transform.position + " turned " + g.transform.rotation);
        if (g.audio && g.audio.isPlaying) parts.Add("sound " + g.audio.clip.name + (g.audio.loop ? " (loop)" : "") + " at " + g.audio.time.ToString("0.##") + " s");
        if (g.animation && g.animation.playing != null) parts.Add("animation " + g.animation.playing + " (+" + g.animation.queued.Count + " queued)");
        Animator animator = g.GetComponent<Animator>();
        if (animator) parts.Add("animator " + (animator.enabled ? "on" : "off") + (animator.state == "" ? "" : " in " + animator.state));
        VideoPlaybackBehaviour video = g.GetComponent<VideoPlaybackBehaviour>();
        if (video) parts.Add("video " + video.CurrentState + " at " + video.VideoPlayer.GetCurrentPosition().ToString("0.##") + " s");
        return g.name + ": " + string.Join(", ", parts);
    }
}
