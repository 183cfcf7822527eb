// One test for each thing the app does, through the example's scene and the host's events, as the
// example runs them; the X1 classes ride along as the second set of cards.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests here read and change static state: Player.Log and Player.Drawn, ActionRaptor's counters
/// and QCARManagerImpl.WorldCenter. For that reason the assembly attribute above runs them one at a
/// time, and each test builds its own Scene.
/// </summary>
public class AppTests
{
    /// <summary>
    /// Player.Print drops a line already printed in the same or the previous frame. So a clip
    /// restarted on consecutive frames counts once, and a count is the number of separate starts.
    /// </summary>
    static int Count(string line) { return Player.Log.Count(l => l == line); }
    static bool Printed(string line) { return Player.Log.Contains(line); }
    static bool Drawn(string start) { return Player.Drawn.Any(d => d.StartsWith(start)); }
    /// <summary>
    /// Player.Drawn holds only the GUI of the last frame, so this tells whether the most recent
    /// OnGUI drew the hint, not whether it was ever shown.
    /// </summary>
    static bool TapIt() { return Drawn("label \"Tap It\""); }

    /// <summary>
    /// The 0.01 margin takes up float error from the quaternion maths and from the rounding of
    /// Euler angles to three decimals.
    /// </summary>
    static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.01f, expected + 0.01f); }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Near(expected.x, actual.x);
        Near(expected.y, actual.y);
        Near(expected.z, actual.z);
    }

    /// <summary>
    /// Both card sets run the same checks. The card name is also the prefix of its objects, as in
    /// "bigrex.rexmesh" or "bigrex1.rexmesh".
    /// </summary>
    [Theory, InlineData("bigrex"), InlineData("bigrex1")]
    public void BigRexWalksInOnFoundRoarsOnTapAndGoesOnLoss(string card)
    {
        Scene s = new Scene();
        GameObject rexmesh = s.objects[card + ".rexmesh"], fumo = s.objects[card + ".fumo"];
        Assert.False(fumo.activeInHierarchy);
        s.Run("found " + card);
        Assert.True(fumo.activeInHierarchy && fumo.particleEmitter.emit && s.objects[card].audio.isPlaying);
        Assert.False(rexmesh.renderer.enabled);
        Assert.True(s.objects["camera"].GetComponent<shakeplusguitezture>().enabled);
        // The mesh is still hidden after 4.4 s of frames and shows within 0.2 s more, which places
        // the reveal between 4.4 and 4.6 s after the card is found.
        s.Frames(4.4f);
        Assert.False(rexmesh.renderer.enabled);
        s.Frames(0.2f);
        Assert.True(rexmesh.renderer.enabled);
        // By the reveal, four footsteps have each played a step and vibrated once, with two grunts
        // among them.
        Assert.Equal(4, Count(card + ".steps plays step (volume 1)"));
        Assert.Equal(4, Count("vibrate"));
        Assert.Equal(2, Count(card + ".steps plays grunt (volume 1)"));
        Assert.Contains(card + ".rex queues walkFW", Player.Log);
        Assert.False(TapIt());

        // The log is emptied so the checks below see only what the nine events and the following
        // 2.1 s print.
        Player.Log.Clear();
        foreach (string e in "UrloL UrloM UrloP G1 G3 stop StopEmitter crossfadeIdle Vibration".Split(' '))
            s.Run("event " + card + ".rex " + e);
        s.Frames(2.1f);
        foreach (string clip in new[] { "roarLong (volume 1)", "roarMedium (volume 1)", "roarShort (volume 1)", "grunt2 (volume 1, loop)", "grunt1 (volume 1)" })
            Assert.Contains(card + ".rex plays " + clip, Player.Log);
        Assert.Contains(card + " stops " + card + "Theme", Player.Log);
        Assert.False(fumo.particleEmitter.emit);
        Assert.Contains(card + ".rex cross-fades to idleBother in 0.8 s", Player.Log);
        Assert.Equal(5, Count("vibrate"));
        // After vibrationUrlo, the shaking script on the camera is off, where the finding had
        // switched it on.
        s.Run("event " + card + ".rex vibrationUrlo");
        Assert.False(s.objects["camera"].GetComponent<shakeplusguitezture>().enabled);

        // Each controlSecondtrue offers the hint with idle queued first. Each tap hides it and
        // cross-fades to the next roar, and the fourth tap gives roarHigh again, so the roars go
        // round in a cycle of three.
        foreach (string roar in new[] { "roarHigh", "roarThreat", "blendRoar", "roarHigh" })
        {
            s.Run("event " + card + ".rex controlSecondtrue");
            Assert.True(TapIt());
            Assert.Equal("idle", s.objects[card + ".rex"].animation.queued.First());
            Player.Log.Clear();
            s.Run("tap");
            Assert.Contains(card + ".rex cross-fades to " + roar + " in 0.5 s", Player.Log);
            Assert.False(TapIt());
        }

        // card.Replace gives "collo" for "bigrex" and "collo1" for "bigrex1". So a card of the
        // same set is found before this one is lost, found again and lost once more.
        s.Run("found " + card.Replace("bigrex", "collo"));
        s.Run("lost " + card);
        s.Run("found " + card);
        s.Frames(1);
        Player.Log.Clear();
        s.Run("lost " + card);
        // Four seconds after the last loss nothing has started to play, and the smoke, mesh, theme
        // and animation are all off.
        s.Frames(4);
        Assert.DoesNotContain(Player.Log, l => l.Contains("plays"));
        Assert.False(fumo.activeInHierarchy || rexmesh.renderer.enabled || s.objects[card].audio.isPlaying);
        Assert.Null(s.objects[card + ".rex"].animation.playing);
    }

    [Theory, InlineData(""), InlineData("1")]
    public void RaptorThrowsTheBallThenStartsAndCountsOnlyItsOwnSounds(string set)
    {
        Scene s = new Scene();
        string card = "raptor" + set;
        GameObject steak = s.objects[card + ".bistecca"];
        s.Run("found " + card);
        Assert.True(s.objects[card + ".raptor"].renderer.enabled);
        Assert.False(steak.renderer.enabled);
        Assert.True(TapIt());
        s.Run("tap");
        Assert.True(steak.renderer.enabled);
        Assert.Contains(card + ".palla plays animation pallaVeloci", Player.Log);
        s.Frames(1.1f);
        Assert.DoesNotContain(card + ".raptor trigger start_action", Player.Log);
        s.Frames(0.1f);
        Assert.Contains(card + ".raptor trigger start_action", Player.Log);

        // roarnum is static and keeps what earlier tests and scenes added. The sum is therefore
        // taken here as a baseline, and the check looks for a rise of one.
        int roars = ActionRaptor.roarnum + ActionRaptor1.roarnum;
        foreach (string e in "wofSound eatSound wofSound roarSound smellSound controlSoundTrue PallaNo".Split(' '))
            s.Run("event " + card + ".raptor " + e);
        // Two wofSound events on this set's raptor raise only this set's counter.
        Assert.Equal(2, set == "" ? ActionRaptor.wofnum : ActionRaptor1.wofnum);
        Assert.Equal(0, set == "" ? ActionRaptor1.wofnum : ActionRaptor.wofnum);
        Assert.Equal(roars + 1, ActionRaptor.roarnum + ActionRaptor1.roarnum);
        Assert.Contains(card + ".raptor plays eat (volume 0.2)", Player.Log);
        Assert.Contains(card + ".raptor plays smell (volume 0.9)", Player.Log);
        Assert.False(TapIt());
        s.Run("event " + card + ".raptor controlFalse");
        Assert.True(TapIt());
        Assert.False(steak.renderer.enabled);

        // Setting the other set's counter to 5 shows that the loss resets only this set's wofnum
        // to 0.
        if (set == "") ActionRaptor1.wofnum = 5; else ActionRaptor.wofnum = 5;
        s.Run("lost " + card);
        Assert.Equal(0, set == "" ? ActionRaptor.wofnum : ActionRaptor1.wofnum);
        Assert.Equal(5, set == "" ? ActionRaptor1.wofnum : ActionRaptor.wofnum);
        // On loss the idle trigger is sent, and the raptor's Animator and renderer are both
        // switched off.
        Assert.Contains(card + ".raptor trigger idle", Player.Log);
        Assert.False(s.objects[card + ".raptor"].GetComponent<Animator>().enabled || s.objects[card + ".raptor"].renderer.enabled);
        Assert.False(s.objects[card].audio.isPlaying || TapIt());
    }

    [Theory, InlineData(""), InlineData("1")]
    public void LongNeckStartsAFrameAfterTheTapAndTurnsWhileTracked(string set)
    {
        Scene s = new Scene();
        string card = "collo" + set;
        GameObject collo = s.objects[card + ".collo"];
        s.Run("found " + card);
        Assert.True(collo.GetComponent<Animator>().enabled && collo.renderer.enabled && s.objects[card].audio.isPlaying);
        Assert.Contains(card + ".collo trigger idle", Player.Log);
        // The tap does not fire start at once; the trigger appears only after one more frame of
        // Player.FrameTime.
        s.Run("tap");
        Assert.DoesNotContain(card + ".collo trigger start", Player.Log);
        s.Frames(Player.FrameTime);
        Assert.Contains(card + ".collo trigger start", Player.Log);

        foreach (string e in "roar roarWakeUp mangiaSound".Split(' ')) s.Run("event " + card + ".collo " + e);
        Assert.Contains(card + ".voice plays roar (volume 1)", Player.Log);
        Assert.Contains(card + ".collo plays wakeUp (volume 1)", Player.Log);
        Assert.Contains(card + ".collo plays eating (volume 0.7, loop)", Player.Log);

        // While the card is tracked, a turn_right state with rot=100 leaves the yaw at 25 degrees.
        s.Run("state " + card + ".collo turn_right rot=100");
        Near(25, collo.transform.eulerAngles.y);
        s.Run("state " + card + ".collo idle");
        // The position is moved off by hand so startPosition can be seen to bring it back to the
        // origin, with its yaw reset to 0.
        collo.transform.position = new Vector3(3, 0, 0);
        s.Run("event " + card + ".collo startPosition");
        Near(new Vector3(0, 0, 0), collo.transform.position);
        Near(0, collo.transform.eulerAngles.y);
        s.Run("lost " + card);
        // Once the card is lost, a turn_right state no longer turns the neck, and the yaw stays 0.
        s.Run("state " + card + ".collo turn_right rot=200");
        Near(0, collo.transform.eulerAngles.y);
        Assert.False(collo.renderer.enabled || collo.audio.isPlaying);
    }

    [Theory, InlineData(""), InlineData("1")]
    public void TRexRunsWhileTrackedAndOffersTheTapAgain(string set)
    {
        Scene s = new Scene();
        string card = "trex" + set;
        GameObject rex = s.objects[card + ".rex"];
        s.Run("found " + card);
        s.Run("tap");
        Assert.Contains(card + ".rex trigger start", Player.Log);
        // Each runFW state with run=0.1 moves the rex 2.2 along x: to 2.2 after the first and 4.4
        // after the second.
        s.Run("state " + card + ".rex runFW run=0.1");
        Near(2.2f, rex.transform.position.x);
        s.Run("state " + card + ".rex runFW run=0.1");
        Near(4.4f, rex.transform.position.x);
        // startPosition goes back to (2.2, 0, 0), not to the origin. From there, runfast with
        // run=0.5 moves the rex by (6, 0, 6) to (8.2, 0, 6).
        s.Run("event " + card + ".rex startPosition");
        Near(new Vector3(2.2f, 0, 0), rex.transform.position);
        s.Run("state " + card + ".rex runfast run=0.5");
        Near(new Vector3(8.2f, 0, 6), rex.transform.position);
        // One frame after runfast the hint is back, and a tap followed by the run3 state hides it
        // again.
        s.Frames(Player.FrameTime);
        Assert.True(TapIt());
        s.Run("tap");
        s.Run("state " + card + ".rex run3 run=0.1");
        Assert.False(TapIt());

        foreach (string e in "passoRex roarbigevent roarhighevent biteSound".Split(' ')) s.Run("event " + card + ".rex " + e);
        foreach (string clip in "step roarBig roarHigh bite".Split(' '))
            Assert.Contains(card + ".rex plays " + clip + " (volume 1)", Player.Log);
        AudioSource theme = s.objects["rexSound"].audio;
        float played = theme.time;
        s.Frames(0.1f);
        Assert.True(theme.isPlaying && theme.loop);
        // The theme loops and its time advances by the 0.1 s of frames. Thanks to the + 1 and % 1,
        // a time that wrapped from 0.95 to 0.05 still gives (0.05 - 0.95 + 1) % 1 = 0.1.
        Near(0.1f, (theme.time - played + 1) % 1);

        // Only the first set's scene is checked for the small and big rexes. RoarThreat hides
        // whichever one receives it, and after the small one the hint comes back.
        if (set == "")
        {
            foreach (string e in "UrloL G2 G3 Vibration RoarThreat".Split(' ')) s.Run("event trex.rexSmall " + e);
            Assert.Contains("trex.rexSmall plays roarLong (volume 1)", Player.Log);
            Assert.Contains("trex.rexSmall plays grunt1 (volume 0.2)", Player.Log);
            Assert.False(s.objects["trex.rexSmall"].activeInHierarchy);
            Assert.True(TapIt());
            s.Run("event trex.rexBig G3");
            Assert.Contains("trex.rexBig plays grunt1 (volume 1)", Player.Log);
            s.Run("event trex.rexBig RoarThreat");
            Assert.False(s.objects["trex.rexBig"].activeInHierarchy);
        }

        // After the loss, a runfast state leaves the rex where it was, and its renderer, Animator,
        // theme and hint are all off.
        Vector3 at = rex.transform.position;
        s.Run("lost " + card);
        s.Run("state " + card + ".rex runfast run=0.5");
        Near(at, rex.transform.position);
        Assert.False(rex.renderer.enabled || rex.GetComponent<Animator>().enabled || s.objects[card].audio.isPlaying || TapIt());
    }

    /// <summary>
    /// run4x and run4z are where run4 with run=1 ends for each set, so the two sets move the
    /// stegosaurus by different amounts.
    /// </summary>
    [Theory, InlineData("", 7.7f, 5.4f), InlineData("1", 10.7f, 7.4f)]
    public void StegosaurusMovesWithTheTRexCard(string set, float run4x, float run4z)
    {
        Scene s = new Scene();
        string stego = "trex" + set + ".stego";
        GameObject g = s.objects[stego];
        // A state given before the card is found leaves the stegosaurus at the origin. Once found,
        // it stands at (0.7, 0, 0.4) turned 80 degrees about y, with no new state given.
        s.Run("state " + stego + " run1 run=0.1 rot1=40");
        Near(new Vector3(0, 0, 0), g.transform.position);
        s.Run("found trex" + set);
        Near(new Vector3(0.7f, 0, 0.4f), g.transform.position);
        Near(80, g.transform.eulerAngles.y);
        s.Run("event " + stego + " startPosition");
        s.Run("state " + stego + " run4 run=1");
        Near(new Vector3(run4x, 0, run4z), g.transform.position);
        s.Run("event " + stego + " stegoRoar");
        s.Run("event " + stego + " footStego");
        Assert.Contains(stego + " plays stegoRoar (volume 1)", Player.Log);
        Assert.Contains(stego + " plays stegoStep (volume 0.23)", Player.Log);
    }

    /// <summary>
    /// far is the distance along negative x reached with bum=10 for each set. The same flight is
    /// flown twice to show that nothing from the first carries over.
    /// </summary>
    [Theory, InlineData("", 2500), InlineData("1", 4500)]
    public void PterodactylFliesAndASecondFlightPlaysLikeTheFirst(string set, float far)
    {
        Scene s = new Scene();
        string card = "ptero" + set, ptero = card + ".ptero";
        GameObject g = s.objects[ptero];
        s.Run("found " + card);
        for (int flight = 1; flight <= 2; flight++)
        {
            s.Run("tap");
            // Each tap triggers start exactly once, so after flight n the count is n.
            Assert.Equal(flight, Count(ptero + " trigger start"));
            s.Run("event " + ptero + " startPosition");
            // flystart with volastart=0.25 puts the pterodactyl at z 4, and fly1 with yvola=1 at z
            // 20. fly2 then takes it to (16, 0, 36), rolled to 340 degrees, that is 20 below zero.
            s.Run("state " + ptero + " flystart volastart=0.25");
            Near(new Vector3(0, 0, 4), g.transform.position);
            s.Run("state " + ptero + " fly1 yvola=1");
            Near(new Vector3(0, 0, 20), g.transform.position);
            s.Run("state " + ptero + " fly2 yvola=1 volo=0.2 rot=30");
            Near(new Vector3(16, 0, 36), g.transform.position);
            Near(340, g.transform.eulerAngles.z);
            s.Run("event " + ptero + " PteroFlySound");
            s.Run("event " + ptero + " PteroRoarSound");
            Assert.Equal(flight, Count(ptero + " plays pteroRoarBig (volume 1)"));
            s.Run("state " + ptero + " fly2 0 bum=10");
            // bum=10 puts x at -far, and bum=50 at -far + far / 100 * 50.5 + 0.5. That gives -1237
            // for far 2500 and -2227 for far 4500.
            Near(-far, g.transform.position.x);
            s.Run("state " + ptero + " fly2 0 bum=50");
            Near(-far + far / 100 * 50.5f + 0.5f, g.transform.position.x);
            s.Run("state " + ptero + " flyend rotfinale=180");
            Near(180, g.transform.eulerAngles.y);
            // The hint stays off 0.1 s into flyend and returns one frame after the idle state.
            s.Frames(0.1f);
            Assert.False(TapIt());
            s.Run("state " + ptero + " idle");
            s.Frames(Player.FrameTime);
            Assert.True(TapIt());
        }
        Assert.Contains(ptero + " plays wings (volume 1)", Player.Log);
        Assert.Contains(ptero + " plays pteroRoar (volume 1)", Player.Log);
    }

    [Theory, InlineData(""), InlineData("1")]
    public void TriceratopsChargeBreaksTheGlassUntilRepair(string set)
    {
        Scene s = new Scene();
        string card = "tric" + set, tric = card + ".tric";
        s.Run("found " + card);
        Assert.True(TapIt());
        s.Run("tap");
        Assert.Contains(tric + " plays animation charge", Player.Log);
        // Vetro plays the glass clip and draws the broken-glass texture over the whole screen,
        // 1080 by 1920 as Screen.width and Screen.height set it.
        s.Run("event " + tric + " Vetro");
        Assert.Contains(tric + " plays glass (volume 1)", Player.Log);
        Assert.True(Drawn("texture brokenGlass (0, 0, 1080, 1920)"));
        s.Run("event " + tric + " Repair");
        Assert.False(Drawn("texture brokenGlass"));
        Player.Log.Clear();
        // The idle events queue idle, idleBothered and idle1 in that order. The three roar events
        // play roar1 to roar3, and three vibrations are printed in all.
        foreach (string e in "IdleAfter UrloA UrloB UrloC Vibration".Split(' ')) s.Run("event " + tric + " " + e);
        s.Frames(1.1f);
        Assert.Equal(new[] { "idle", "idleBothered", "idle1" }, s.objects[tric].animation.queued);
        foreach (string clip in "roar1 roar2 roar3".Split(' ')) Assert.Contains(tric + " plays " + clip + " (volume 1)", Player.Log);
        Assert.Equal(3, Count("vibrate"));
        // Glass broken again just before the loss is cleared by the loss itself, which also hides
        // the triceratops and stops its theme.
        s.Run("event " + tric + " Vetro");
        s.Run("lost " + card);
        Assert.False(Drawn("texture brokenGlass") || s.objects[tric].renderer.enabled || s.objects[tric].audio.isPlaying);
    }

    [Fact]
    public void SteakThudPlaysItsClip()
    {
        // The thud is checked on both sets' steaks without finding any card.
        Scene s = new Scene();
        s.Run("event raptor.bistecca tonfoSound");
        s.Run("event raptor1.bistecca tonfoSound");
        Assert.Contains("raptor.bistecca plays thud (volume 1)", Player.Log);
        Assert.Contains("raptor1.bistecca plays thud (volume 1)", Player.Log);
    }

    [Fact]
    public void CameraShakesOnceAtStartThenOnlyBetweenTheFootstepsAndTheirEnd()
    {
        Scene s = new Scene();
        Transform camera = s.objects["camera"].transform;
        // The scene's start shakes the camera once. Within 0.3 s the shake has stopped with the
        // camera back at the origin, and no second start comes in the next 0.5 s.
        Assert.Equal(1, Count("camera starts shaking"));
        s.Frames(0.3f);
        Assert.Equal(1, Count("camera stops shaking"));
        Near(new Vector3(0, 0, 0), camera.position);
        s.Frames(0.5f);
        Assert.Equal(1, Count("camera starts shaking"));

        // shekeraLoLo is static. From one frame after it is turned on, the camera moves on every
        // frame, staying within 2 on x, 0.5 on y and 10 on z.
        CameraScreen.shekeraLoLo(true);
        s.Frames(Player.FrameTime);
        for (int i = 0; i < 30; i++)
        {
            Vector3 before = camera.position;
            s.Frames(Player.FrameTime);
            Assert.NotEqual(before, camera.position);
            Assert.True(Math.Abs(camera.position.x) <= 2 && Math.Abs(camera.position.y) <= 0.5f && Math.Abs(camera.position.z) <= 10);
        }
        // Once it is turned off, the shake stops within 0.3 s and the camera comes back to the
        // origin, giving the second stop in the log.
        CameraScreen.shekeraLoLo(false);
        s.Frames(0.3f);
        Near(new Vector3(0, 0, 0), camera.position);
        Assert.Equal(2, Count("camera stops shaking"));
    }

    [Fact]
    public void CameraButtonTakesTheShotWithoutTheHintThenTheHintComesBack()
    {
        Scene s = new Scene();
        s.Run("found collo");
        // Finding a card draws a button with no text at (270, 720, 540, 480) and the hint label
        // across the full width at (0, 1680, 1080, 120).
        Assert.True(Drawn("button \"\" (270, 720, 540, 480)"));
        Assert.True(Drawn("label \"Tap It\" (0, 1680, 1080, 120)"));
        s.Run("tap 1020 1860");
        s.Frames(0.1f);
        // Single requires exactly one screenshot within 0.1 s of the tap. CaptureScreenshot prints
        // the GUI of the frame being drawn, which must hold neither the hint nor the Camera
        // button, and both are drawn again afterwards.
        string shot = Player.Log.Single(l => l.StartsWith("screenshot "));
        Assert.StartsWith("screenshot Screenshot1.png of: ", shot);
        Assert.DoesNotContain("Tap It", shot);
        Assert.DoesNotContain("Camera", shot);
        Assert.True(TapIt() && Drawn("button \"Camera\""));
    }

    [Fact]
    public void InfoPanelScrollsAndItsButtonsOpenTheAddresses()
    {
        Scene s = new Scene();
        ScrollBarInfo info = s.objects["camera"].GetComponent<ScrollBarInfo>();
        Assert.False(Drawn("button \"SHOP\""));
        s.Run("tap 60 1860");
        // Opening the panel draws the row texture at y 192. A drag of 100 scrolls by 100, and the
        // texture follows to y 92.
        Assert.True(Drawn("texture infoRow (108, 192, 864, 1728)"));
        s.Run("drag 900 900 100");
        Near(100, info.scrollPosition.y);
        Assert.True(Drawn("texture infoRow (108, 92, 864, 1728)"));

        // After a flick the scroll keeps rising for some frames past its value at release, then
        // falls back from its highest point and comes to rest, unchanged over the next 0.5 s.
        s.Run("flick 900 900 50");
        float released = info.scrollPosition.y, highest = released;
        for (int i = 0; i < 40; i++)
        {
            s.Frames(Player.FrameTime);
            highest = Math.Max(highest, info.scrollPosition.y);
        }
        Assert.True(highest > released && info.scrollPosition.y < highest);
        float still = info.scrollPosition.y;
        s.Frames(0.5f);
        Near(still, info.scrollPosition.y);

        // With the scroll back at 0, a tap at (50, 900) prints nothing and one at (500, 1000)
        // selects row 0. Of the three taps after it, two open the shop address and one the mail
        // address.
        info.scrollPosition.y = 0;
        Player.Log.Clear();
        s.Run("tap 50 900");
        Assert.Empty(Player.Log);
        s.Run("tap 500 1000");
        Assert.Equal(new[] { "log: Player selected row 0" }, Player.Log);
        s.Run("tap 270 170");
        s.Run("tap 800 170");
        s.Run("tap 540 90");
        Assert.Equal(2, Count("open http://www.shop.example/"));
        Assert.Contains("open mailto:developer@contact.example", Player.Log);
        s.Run("tap 60 1860");
        Assert.False(Drawn("button \"SHOP\""));
    }

    [Fact]
    public void VideoPlaysWhileFoundPausesTwoSecondsAfterLossAndRestartsAfterItsEnd()
    {
        Scene s = new Scene();
        VideoPlaybackBehaviour video = s.objects["video.player"].GetComponent<VideoPlaybackBehaviour>();
        s.Run("found video");
        Assert.Contains("log: Trackable video found", Player.Log);
        Assert.Contains("video.player plays from 0 s", Player.Log);
        Assert.True(s.objects["video.player"].renderer.enabled);
        s.Frames(1);
        // Finding a second video target after 1 s pauses the first video and plays the second from
        // 0.
        s.Run("found video2");
        Assert.Equal(VideoPlayerHelper.MediaState.PAUSED, video.CurrentState);
        Assert.Contains("video2.player plays from 0 s", Player.Log);

        s.Run("lost video2");
        Assert.Contains("log: Trackable video2 lost", Player.Log);
        Assert.False(s.objects["video2.player"].renderer.enabled);
        // video2 is found and lost again 1.5 s after its first loss. It is not paused 1.9 s later
        // but is within 2.1 s, and only once, so each loss starts the two-second wait afresh and
        // the finding cancels the earlier wait.
        s.Frames(1.5f);
        s.Run("found video2");
        s.Run("lost video2");
        s.Frames(1.9f);
        Assert.DoesNotContain(Player.Log, l => l.StartsWith("video2.player paused"));
        s.Frames(0.2f);
        s.Frames(3);
        Assert.Equal(1, Player.Log.Count(l => l.StartsWith("video2.player paused")));

        // Lost and found again, the first video goes on from where the pause left it, printed as
        // 1.0 and some hundredths of a second, rather than from 0.
        s.Run("lost video");
        s.Run("found video");
        Assert.Equal(1, Player.Log.Count(l => l.StartsWith("video.player plays from 1.0")));
        // After five more seconds it has reached its end. A loss and a new finding then play it
        // from 0 again, the second such start in the log.
        s.Frames(5);
        Assert.Equal(VideoPlayerHelper.MediaState.REACHED_END, video.CurrentState);
        s.Run("lost video");
        s.Run("found video");
        Assert.Equal(2, Count("video.player plays from 0 s"));
    }

    [Fact]
    public void PoseSnapsAfterADetectionThenMovesHalfWay()
    {
        Scene s = new Scene();
        // The 0.3 s lets the start's camera shake end, so the camera stands still while poses are
        // checked.
        s.Frames(0.3f);
        Transform camera = s.objects["camera"].transform, target = s.objects["collo"].transform;
        foreach (QCARManagerImpl.WorldCenterMode mode in new[] { QCARManagerImpl.WorldCenterMode.CAMERA, QCARManagerImpl.WorldCenterMode.TARGET })
        {
            QCARManagerImpl.WorldCenter = mode;
            s.Run("found collo");
            // In both world-centre modes, the first pose after a finding snaps the target to 10 in
            // front of the camera. Each later pose moves it half way: from 10 to 15 toward 20,
            // then to 17.5.
            s.Run("pose collo 0 0 10 0 30 0");
            Near(target.position, camera.TransformPoint(new Vector3(0, 0, 10)));
            s.Run("pose collo 0 0 20 0 30 0");
            Near(target.position, camera.TransformPoint(new Vector3(0, 0, 15)));
            s.Run("pose collo 0 0 20 0 30 0");
            Near(target.position, camera.TransformPoint(new Vector3(0, 0, 17.5f)));
            s.Run("lost collo");
            // A new finding snaps again, so the pose at 30 lands at 30 rather than half way.
            s.Run("found collo");
            s.Run("pose collo 0 0 30 0 30 0");
            Near(target.position, camera.TransformPoint(new Vector3(0, 0, 30)));
            s.Run("lost collo");
        }
        // TARGET: the footsteps shake the camera, and each pose still moves it, give or take the shake.
        s.Run("found bigrex");
        // In TARGET mode the camera moves instead. Its y snaps near -10 on the first pose and
        // moves half way toward -20, near -15, on the second.
        s.Run("pose bigrex 0 0 10");
        Assert.InRange(camera.localPosition.y, -11f, -9f);
        s.Run("pose bigrex 0 0 20");
        Assert.InRange(camera.localPosition.y, -16f, -14f);
        // WorldCenter is static, so it is set back to CAMERA for the tests that run after this
        // one.
        QCARManagerImpl.WorldCenter = QCARManagerImpl.WorldCenterMode.CAMERA;
    }

    [Fact]
    public void WordPreviewLosesItsMeshAndTextWhenTheSdkRuns()
    {
        Scene s = new Scene();
        // In the running player the word objects have no MeshRenderer and no child named Text,
        // while word2 keeps its TurnOffWordBehaviour.
        Assert.Null(s.objects["word"].GetComponent<MeshRenderer>());
        Assert.Null(s.objects["word"].transform.FindChild("Text"));
        Assert.Null(s.objects["word2"].GetComponent<MeshRenderer>());
        Assert.NotNull(s.objects["word2"].GetComponent<TurnOffWordBehaviour>());
    }

    [Fact]
    public void SdkComponentsCanBeAddedAndTheWebCamBringsItsCamera()
    {
        Scene s = new Scene();
        Assert.NotNull(s.objects["builder"].GetComponent<UserDefinedTargetBuildingBehaviour>());
        Assert.NotNull(s.objects["button"].GetComponent<VirtualButtonBehaviour>());
        Assert.NotNull(s.objects["word"].GetComponent<WordBehaviour>());
        GameObject webcam = new GameObject("webcam");
        // GameObject.AddComponent adds each type named by a RequireComponent attribute before the
        // component itself, so the Camera is expected from this one call.
        webcam.AddComponent<WebCamBehaviour>();
        Assert.NotNull(webcam.GetComponent<Camera>());
    }

    [Fact]
    public void SharingDestinationsCombineAsFlags()
    {
        // The OR of the two members must equal 34, so each member is a separate bit rather than a
        // plain count.
        Assert.Equal(34, (int)(DiffusionPlatform.Facebook | DiffusionPlatform.Mail));
    }
}
