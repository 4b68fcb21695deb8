/*
 * Each test loads a scene by build index through Game, drives it with frame-counted commands
 * (wait, hold, press, click, mouse, focus) and checks state at exact frame counts, so paired waits
 * such as 49 then 1 pin an event to one frame. Most tests start in scene 3. Static state such as
 * Time.timeScale and AudioListener.pause carries between tests, and the assembly disables parallel
 * runs.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// One test a job, each through the scene that the example builds.
/// </summary>
public class JobTests
{
    [Fact]
    public void SplashGivesWayToTheMainMenuAfterItsTimer()
    {
        Load(0);
        // The switch is bracketed: still scene 0 after 149 frames, and scene 2, not 1, within the
        // next 3.
        Do("wait 149");
        Assert.Equal(0, Scene);
        Do("wait 3");
        Assert.Equal(2, Scene);
        Assert.NotNull(Find("Main Menu"));
    }

    [Fact]
    public void StartGameLocksTheCursorAndLoadsTheLevelAfterOneSecond()
    {
        Load(2);
        // One frame runs before the click; the cursor, animator flag and sound are checked at
        // once, while the 49 and 1 waits pin the level load to the 50th frame after the click.
        Do("wait 1;click StartGame");
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Assert.True(Get<Animator>("Main Menu").GetBool("StartGame"));
        Assert.True(Playing("Game Start"));
        Do("wait 49");
        Assert.Equal(2, Scene);
        Do("wait 1");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void QuitAsksThenQuitsAfterOneSecondAndCreditsComeAndGo()
    {
        bool quit = false;
        // The handler is removed in finally so it does not stay on the static quitting event for
        // later tests; quitting then follows the same 50-frame delay as starting.
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        try
        {
            Load(2);
            var menu = Get<Animator>("Main Menu");
            Do("wait 1;click QuitConfirm");
            Assert.True(menu.GetBool("QuitGo"));
            Assert.True(Playing("Menu Swipe"));
            Do("click QuitNo;click CreditsOn;click CreditsOff");
            Assert.True(menu.GetBool("QuitNo") && menu.GetBool("CreditsGo") && menu.GetBool("CreditsBye"));
            Do("click QuitGame;wait 49");
            Assert.True(menu.GetBool("QuitYes"));
            Assert.True(Playing("Button Click"));
            Assert.False(quit);
            Do("wait 1");
            Assert.True(quit);
        }
        finally
        {
            Application.quitting -= onQuit;
        }
    }

    [Fact]
    public void WalksRelativeToTheCameraRunsWithShiftAndStopsWhenIdle()
    {
        Load(3);
        Do("wait 1;hold LeftShift+S 1");
        // One frame of Shift+S gives speed 4 + 30 × 0.02 = 4.6, pointed opposite the
        // Scenes.Forward yaw; 12 more frames give 10.6, and one idle frame gives 0.
        Assert.Equal(4 + 30 * 0.02f, Body.velocity.magnitude, 3);
        Near(-Direction(Scenes.Forward), Body.velocity.normalized);
        Assert.True(Playing("Dash Sound"));
        Do("hold LeftShift+S 12");
        Assert.Equal(10 + 30 * 0.02f, Body.velocity.magnitude, 3);
        Do("wait 1");
        Assert.Equal(0, Body.velocity.magnitude, 3);
        var start = Position;
        Do("hold LeftArrow 50;hold W 25");
        // After the camera turn, 25 frames of W must land within 0.02 of a point 3 units along the
        // Scenes.Left yaw.
        Near(start + Direction(Scenes.Left) * 3, Position);
    }

    [Fact]
    public void JumpsTwiceNotThriceFallsUnderGravityLandsAndKeepsCoyoteTime()
    {
        Load(3);
        var scarf = Get<MeshRenderer>("Scarf");
        var colours = Get<Player_Scarf>("Player").ScarfMats;
        Do("wait 2;press Space;wait 1");
        Assert.Equal(1, PC.jumpCount);
        // The scarf material follows the jump count: colours[0] on the ground, colours[1] after
        // one jump, colours[2] after two.
        Assert.Same(colours[1], scarf.material);
        float rising = Body.velocity.y;
        Do("wait 1");
        // Vertical speed falls 0.5 a frame; after 20 unfocused frames and 1 focused one it has
        // fallen only 1 in total, so the unfocused frames changed nothing.
        Assert.Equal(rising - 0.5f, Body.velocity.y, 3);
        Do("focus off;wait 20;focus on;wait 1");
        Assert.Equal(rising - 1, Body.velocity.y, 3);
        Do("wait 8;press Space;wait 1");
        Assert.Equal(2, PC.jumpCount);
        Assert.Same(colours[2], scarf.material);
        float second = Body.velocity.y;
        Do("press Space");
        Assert.Equal(2, PC.jumpCount);
        Assert.True(Body.velocity.y < second);
        Until(() => PC.isOnGround);
        Do("wait 1");
        Assert.Equal(0, PC.jumpCount);
        Assert.Same(colours[0], scarf.material);
        // Onto the glass, then off its far edge: the ground stays for the coyote time, about 8 frames after the edge.
        Do("hold W 240;press Space;wait 12;hold W 4;wait 40");
        Assert.Equal(2, Position.y, 3);
        Assert.Equal(0, PC.jumpCount);
        // Counts the single W frames walked before the ground flag clears, which must be 16 to 18;
        // by then jumpCount reads 1 and the height has dropped by 25 × 0.02 × 0.02 = 0.01.
        int walked = Until(() => !PC.isOnGround, "hold W 1");
        Assert.InRange(walked, 16, 18);
        Assert.Equal(2 - 25 * 0.02f * 0.02f, Position.y, 3);
        Assert.Equal(1, PC.jumpCount);
    }

    [Fact]
    public void CameraTurnsWithArrowsAndMouseAndFollowsItsRig()
    {
        Load(3);
        var yaw = Find("YawPivot").transform;
        var pitch = Find("PitchPivot").transform;
        var rig = Find("Camera Rig").transform;
        var camera = Get<Player_CameraController>("Camera");
        Do("wait 2");
        // After two frames the camera sits at its rig; at pitch 60 the follow interpolant is 0.9,
        // which puts the camera 90% of the way from the player to the rig.
        Near(rig.position, camera.transform.position);
        Do("mouse 0 -100 40");
        Assert.Equal(60, pitch.localRotation.eulerAngles.x, 2);
        Assert.Equal(0.9f, camera.FollowInterpolant);
        Near(Vector3.Lerp(Position, rig.position, 0.9f), camera.transform.position);
        Do("mouse 0 100 100");
        // eulerAngles wraps into 0 to 360, so a pitch of -5 degrees reads 355; at this pitch the
        // interpolant is 1.
        Assert.Equal(355, pitch.localRotation.eulerAngles.x, 2);
        Assert.Equal(1, camera.FollowInterpolant);
        Do("hold RightArrow 50");
        Assert.Equal(7, yaw.eulerAngles.y, 2);
        Do("mouse 50 0 1;wait 1");
        Assert.Equal(9, yaw.eulerAngles.y, 2);
    }

    [Fact]
    public void ShadowLiesOnTheGroundBelowThePlayer()
    {
        Load(3);
        Do("wait 2;hold S 10;press Space;wait 15");
        // The player is above height 2, yet the shadow must sit at y 0.001 under the player's x
        // and z.
        Assert.True(Position.y > 2);
        Near(new Vector3(Position.x, 0.001f, Position.z), Find("Shadow").transform.position, 0.0001f);
    }

    [Fact]
    public void StarMelonShowsItsStarAndFlingsItToTheCounter()
    {
        Load(3);
        var hud = Hud;
        Do("hold W 40");
        // One pickup updates the data count, counter text, found banner, first gateway marker and
        // first checklist entry, removes the melon, and mutes the main music until 110 frames
        // later.
        Assert.Equal(1, Get<DataManager>("URO").StarCount);
        Assert.Equal("1 / 4", hud.StarCounterText.text);
        Assert.True(hud.StarCounter.activeSelf && hud.StarFound.activeSelf && hud.GatewayLitStars[0].activeSelf);
        Assert.Equal("Sunny Shore", hud.StarText.text);
        Assert.Equal(FontStyles.Strikethrough, hud.StarChecklist[0].fontStyle);
        Assert.Same(hud.LitStarSprite, hud.ChecklistStars[0].sprite);
        Assert.Null(Find("Star Melon 1"));
        Assert.True(hud.StarSong.isPlaying);
        Assert.Equal(0, Get<AudioSource>("Main Music").volume);
        Do("wait 110");
        Assert.Equal(AudioManager.Volume_Music, Get<AudioSource>("Main Music").volume);
        Until(() => !hud.StarFound.activeSelf);
        var star = Find("Fling Star(Clone)").transform;
        var flung = star.position;
        // The flung star stays put for 300 frames, moves more than 0.5 within the next 2, and is
        // gone within 40 more.
        Do("wait 300");
        Near(flung, star.position);
        Do("wait 2");
        Assert.True((star.position - flung).magnitude > 0.5f);
        Until(() => Find("Fling Star(Clone)") == null, "wait 1", 40);
    }

    [Fact]
    public void FourStarsSwapTheMusicLightTheMarkersAndOpenThePortalThatEndsTheLevel()
    {
        Load(3);
        var hud = Hud;
        // Four stars light the first four gateway markers and hide their unlit stars, leaving the
        // fifth marker dark.
        Until(() => Get<DataManager>("URO").StarCount == 4, "hold W 1");
        Assert.All(hud.GatewayLitStars.Take(4), s => Assert.True(s.activeSelf));
        Assert.All(hud.GatewayStars.Take(4), s => Assert.False(s.gameObject.activeSelf));
        Assert.False(hud.GatewayLitStars[4].activeSelf);
        Do("wait 110");
        // The bonus track replaces the main music 110 frames after the fourth star, and the portal
        // opens on the 200th frame (110 + 89 + 1).
        Assert.Equal(0, Get<AudioSource>("Main Music").volume);
        Assert.Equal(AudioManager.Volume_Music, Get<AudioSource>("Bonus Music").volume);
        Do("wait 89");
        Assert.False(hud.GatewayPortal.activeSelf);
        Do("wait 1");
        Assert.True(hud.GatewayPortal.activeSelf);
        Do("hold W 140;hold W+Space 30");
        Until(() => hud.FadeObj.activeSelf, "hold W 1");
        Do("wait 49");
        Assert.Equal(3, Scene);
        Do("wait 1");
        Assert.Equal(6, Scene);
    }

    [Fact]
    public void RainbowTrailStartsItsMusicAndGivesAStarWhenAllMelonsAreTaken()
    {
        Load(3);
        var trail = Get<Collect_RainbowTrail>("Rainbow Trail");
        Do("wait 1");
        // The trail melons start hidden and all appear, with the trail music, once the origin
        // object is deactivated; the fifth star then arrives within 60 frames, stops the music and
        // strikes out checklist entry 4.
        Assert.All(trail.TrailObjects, m => Assert.False(m.activeSelf));
        Until(() => !trail.OriginObj.activeSelf, "hold W 1");
        Assert.All(trail.TrailObjects, m => Assert.True(m.activeSelf));
        Assert.True(trail.Music.isPlaying);
        Until(() => Get<DataManager>("URO").StarCount == 5, "hold W 1", 60);
        Assert.False(trail.Music.isPlaying);
        Assert.Equal(FontStyles.Strikethrough, Hud.StarChecklist[4].fontStyle);
    }

    [Fact]
    public void DeathRespawnsAtTheLastCheckpointAfterItsDelay()
    {
        Load(3);
        var checkpoints = Get<CheckpointManager>("URO");
        Do(ToCheckpoint3);
        // ToCheckpoint3 leaves the ID at 2; by the time DoNothing turns true the ID is 3 and
        // DeadStart is set.
        Assert.Equal(2, checkpoints.PlayerCheckpointID);
        Until(() => PC.DoNothing, "hold W 1");
        Assert.Equal(3, checkpoints.PlayerCheckpointID);
        Assert.True(PC.Anim_Player.GetBool("DeadStart"));
        var died = Position;
        // Control stays frozen for 114 frames and returns on the 115th; the player stays where it
        // died for 2 more frames and is at Checkpoint 4 on the next.
        Do("wait 114");
        Assert.True(PC.DoNothing);
        Do("wait 1");
        Assert.False(PC.DoNothing);
        Do("wait 2");
        Near(died, Position);
        Do("wait 1");
        Near(Find("Checkpoint 4").transform.position, Position);
        Do("hold W 10");
        Assert.True((Position - Find("Checkpoint 4").transform.position).magnitude > 1);
    }

    [Theory]
    [InlineData("hold S 60")]
    [InlineData("hold RightArrow 50;hold W 60")]
    [InlineData(ToCheckpoint3 + ";wait 225;hold W 40")]
    [InlineData(ToCheckpoint3 + ";hold W 85;hold W 40")]
    [InlineData(ToCheckpoint3 + ";hold W 85;hold W+Space 40;hold W 10;hold W 30")]
    public void EachHazardKills(string route)
    {
        Load(3);
        Do(route);
        Assert.True(PC.DoNothing);
        Assert.Equal(1, Count("Death Fade(Clone)"));
    }

    [Fact]
    public void GrounderTurnsEveryFrequencyAndMoverTurnsAtItsMarkersAndRespawnsThePlayer()
    {
        Load(3);
        var grounder = Get<Rigidbody>("Grounder");
        // Along is the grounder's speed along its own facing in the x-z plane: -1 after 50 frames,
        // 1 after 110, -1 after 210.
        float Along() => grounder.velocity.x * grounder.transform.forward.x + grounder.velocity.z * grounder.transform.forward.z;
        Do("wait 50");
        Assert.Equal(-1, Along(), 3);
        Do("wait 60");
        Assert.Equal(1, Along(), 3);
        Do("wait 100");
        Assert.Equal(-1, Along(), 3);

        Load(3);
        Do(ToCheckpoint3 + ";hold W 85;hold W+Space 40;hold W 10;hold W+Space 18;hold W+Space 40;hold W 10");
        var checkpoint = Find("Checkpoint 6").transform.position;
        Near(checkpoint, Position, 2);
        // Here a Death Fade appears within 40 frames while DoNothing stays false, and 118 frames
        // later the player is back at Checkpoint 6.
        Until(() => Count("Death Fade(Clone)") == 1, "hold W 1", 40);
        Assert.False(PC.DoNothing);
        Do("wait 118");
        Near(checkpoint, Position);
        var mover = Get<Rigidbody>("Mover");
        Until(() => mover.velocity.z > 0);
        Until(() => mover.velocity.z < 0);
        // Each reversal must happen within 1.5 units of its stop marker: the turn to negative z
        // near Mover Stop B, the turn to positive z near Mover Stop A.
        Assert.True(mover.transform.position.z > Find("Mover Stop B").transform.position.z - 1.5f);
        Until(() => mover.velocity.z > 0);
        Assert.True(mover.transform.position.z < Find("Mover Stop A").transform.position.z + 1.5f);
        Do("wait 10");
        var before = mover.transform.position;
        Do("focus off;wait 50;focus on;wait 1");
        Assert.InRange((mover.transform.position - before).magnitude, 0, 0.02f);
    }

    [Fact]
    public void PlatformsLiftBounceCarryAndCrumble()
    {
        Load(3);
        var lift = Get<Rigidbody>("Lift");
        var crumble = Find("Crumble Platform").transform;
        Do("hold LeftArrow 50");
        Assert.Equal(2, lift.velocity.y, 3);
        Until(() => lift.velocity.y < 0);
        Assert.True(lift.transform.position.y > 5.5f);
        Until(() => Playing("Cloud Sound"), "hold W 1");
        Do("wait 10");
        Assert.True(Position.y > 2);
        Until(() => Playing("Fan Sound"), "hold W 1");
        Do("hold W 20");
        Assert.True(Position.y > 3);
        Until(() => PC.IsOnIce, "hold W 1");
        Until(() => PC.IsOnMovingPlat, "hold W 1");
        var floor = Find("Moving Floor").transform;
        // On the moving floor the player becomes its child, so while the floor moves more than 0.5
        // in 20 frames the player keeps the same offset from it.
        Assert.Same(floor, PC.transform.parent);
        var offset = Position - floor.position;
        var from = floor.position;
        Do("wait 20");
        Assert.True((floor.position - from).magnitude > 0.5f);
        Near(floor.position + offset, Position);
        Until(() => (crumble.position - Position).magnitude < 1.3f, "hold W 1");
        // The crumble platform holds at height 1.25 for 45 frames after the player comes within
        // 1.3, then drops below 1.2 within 10 more.
        Do("wait 45");
        Assert.Equal(1.25f, crumble.position.y, 3);
        Until(() => crumble.position.y < 1.2f, "wait 1", 10);
    }

    [Fact]
    public void ThrusterWarnsThenFlamesThenStops()
    {
        Load(3);
        var thruster = Get<ThrusterBehavior>("Thruster");
        // Counted from load: nothing at frame 240, warning by 260, flame with the warning off by
        // 360, flame off by 510, warning again by 760.
        Do("wait 240");
        Assert.False(thruster.Part_Warning.activeSelf || thruster.ThrusterFlame.activeSelf);
        Do("wait 20");
        Assert.True(thruster.Part_Warning.activeSelf);
        Do("wait 100");
        Assert.False(thruster.Part_Warning.activeSelf);
        Assert.True(thruster.ThrusterFlame.activeSelf);
        Do("wait 150");
        Assert.False(thruster.ThrusterFlame.activeSelf);
        Do("wait 250");
        Assert.True(thruster.Part_Warning.activeSelf);
    }

    [Fact]
    public void PauseFreezesTheGameAndItsMenuResumesRestartsOrQuits()
    {
        Load(3);
        Do("wait 2;press Escape");
        // Escape pauses at once: time scale 0, audio paused, and 20 frames of W leave the player
        // in place.
        Assert.True(PauseManager.ISPAUSED && AudioListener.pause);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Get<Animator>("Pause Menu(Clone)").GetBool("Pause"));
        var start = Position;
        Do("hold W 20");
        Near(start, Position);
        Assert.True(Playing("Menu Appear"));
        // Resume unpauses on the 25th frame after the click, and the pause menu clone is gone by
        // then.
        Do("click ResumeGame;wait 24");
        Assert.True(PauseManager.ISPAUSED);
        Do("wait 1");
        Assert.False(PauseManager.ISPAUSED || AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("Pause Menu(Clone)"));

        var player = PC;
        Do("press Escape;click RestartMenu;click RestartDeny;click RestartLevel");
        var menu = Get<Animator>("Pause Menu(Clone)");
        Assert.True(menu.GetBool("Restart") && menu.GetBool("RestartNo") && menu.GetBool("RestartGo"));
        Do("wait 20");
        Assert.Equal(3, Scene);
        // The old player reference tests false through Object's bool conversion, which is false
        // for null or destroyed objects.
        Assert.False(player);
        Assert.Equal(1, Time.timeScale);

        Do("wait 1;press Escape;click QuitMenu;click QuitDeny;click QuitLevel");
        menu = Get<Animator>("Pause Menu(Clone)");
        Assert.True(menu.GetBool("Quit") && menu.GetBool("QuitNo") && menu.GetBool("QuitGo"));
        Do("wait 20");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void HudShowsHelpAndStarListAndFadesWithMovement()
    {
        Load(3);
        var hud = Hud;
        var fade = Get<HUD_Fade>("HUD_Fade");
        Do("wait 1");
        // The HUD starts hidden and fades in after 61 idle frames; a press of S hides it, and
        // holding W keeps it hidden.
        Assert.False(fade.HUDon);
        Do("wait 60");
        Assert.True(fade.HUDon);
        Do("press S");
        Assert.False(fade.HUDon);
        Do("hold W 60");
        Assert.False(fade.HUDon);
        Do("press C");
        Assert.True(hud.ExtraHelp.activeSelf && hud.Help_Anim.GetBool("Fade In") && fade.HUDon);
        Do("press C");
        Assert.True(hud.Help_Anim.GetBool("Fade Out"));
        Do("press X");
        Assert.True(hud.StarList.activeSelf && hud.StarList_Anim.GetBool("Fade In"));
        Assert.Equal("Sunny Shore", hud.StarChecklist[0].text);
        Do("press Tab");
        Assert.True(hud.StarList_Anim.GetBool("Fade Out"));
    }

    [Fact]
    public void LevelEndCardFreezesControlAndTheEndingPlaysItsAnimation()
    {
        Load(3);
        Do("hold LeftArrow 50");
        // After the LeftArrow turn, walking forward ends with control frozen and the End Card
        // present; 20 more frames of W do not move the player.
        Until(() => PC.DoNothing, "hold W 1");
        Assert.NotNull(Find("End Card"));
        var end = Position;
        Do("hold W 20");
        Near(end, Position);
        Load(6);
        Do("wait 1");
        Assert.True(Get<EndAnim>("Ending").PlayerAnim.GetBool("END"));
    }

    [Fact]
    public void LosingFocusFreezesTimeAndAudioUntilItReturns()
    {
        Load(3);
        Do("wait 1;focus off");
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        // Time.time stands still over 10 unfocused frames; after Escape, regaining focus leaves
        // the time scale at 0.
        float time = Time.time;
        Do("wait 10");
        Assert.Equal(time, Time.time);
        Do("focus on");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Do("press Escape;focus off;focus on");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CandyShortcutAndGlassReactToThePlayer()
    {
        Load(3);
        Do("wait 1");
        Assert.Null(Find("Shortcut Bridge"));
        Until(() => Find("Candy") == null, "hold W 1");
        Until(() => Find("Shortcut Bridge") != null, "hold W 1");
        var glass = Get<Glass>("Glass");
        Until(() => glass.Audio_InitialBreak.isPlaying, "hold W 1");
        Assert.True(glass.GlassAnim.GetBool("Start"));
        // The sound is stopped by hand so isPlaying shows a fresh start: stepping back on within
        // 15 frames does not replay it, but after 250 more frames it does.
        glass.Audio_InitialBreak.Stop();
        Do("hold S 5;hold W 10");
        Assert.False(glass.Audio_InitialBreak.isPlaying);
        Do("wait 250;hold S 5;hold W 10");
        Assert.True(glass.Audio_InitialBreak.isPlaying);
    }

    [Fact]
    public void LevelSoundAndSceneryRunOnTheirOwn()
    {
        Load(3);
        Do("wait 1");
        // Waves start silent and reach volume 1 by the time the LeftShift burst clone has expired,
        // 55 frames after the press; the seagull appears 95 frames after that.
        Assert.Equal(0, Get<AudioSource>("Waves").volume);
        Assert.True(Playing("Jump Sound"));
        Assert.Null(Find("Seagull"));
        var beacon = Find("Beacon").transform;
        Near((Find("Camera").transform.position - beacon.position).normalized, beacon.forward, 0.001f);
        Do("press LeftShift");
        Assert.Equal(1, Count("Sprint Burst(Clone)"));
        Do("wait 55");
        Assert.Equal(1, Get<AudioSource>("Waves").volume);
        Assert.Equal(0, Count("Sprint Burst(Clone)"));
        Do("wait 95");
        Assert.NotNull(Find("Seagull"));
        // The sea texture offset x must equal Time.time × 0.5 to four decimals.
        Assert.Equal(Time.time * 0.5f, Get<MeshRenderer>("Sea").material.mainTextureOffset.x, 4);
        Do("hold LeftArrow 50");
        Until(() => Find("Waterfall Music") != null, "hold W 1");
        Assert.NotNull(Find("Waterfall Ambience"));
        Assert.Null(Find("Beach Ambience"));
    }

    [Fact]
    public void Alpha7CheatSetsSevenStars()
    {
        Load(3);
        Do("wait 1;press Alpha7");
        Assert.Equal(7, Get<DataManager>("URO").StarCount);
        // The cheat sets the counter text to "7 " with a trailing space, and passes 7 to the
        // counter animator.
        Assert.Equal("7 ", Hud.StarCounterText.text);
        Assert.Equal(7, Hud.StarCounter_Anim.GetInteger("StarCount"));
    }
}
