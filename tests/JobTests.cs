using System;
using System.IO;
using HoloPlaySDK;
using UnityEngine;
using Xunit;
using static Holos4;

// The stand-in engine is one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of the HOLOS4 scene, each on the scene that the example builds, played through the stand-in.</summary>
public class JobTests
{
    /// <summary>
    /// Each test gets its own Start and one played frame, so every frame count in the tests below
    /// adds to that first frame.
    /// </summary>
    public JobTests()
    {
        Start();
        Engine.Step();
    }

    /// <summary>
    /// A placement only becomes a contact once frames run, so some tests pass 2 to give the scene a
    /// frame after the contact starts.
    /// </summary>
    static void Move(string name, float x, float y, int frames = 1)
    {
        Place(Find(name), x, y);
        Engine.Step(frames);
    }

    /// <summary>
    /// Passes on a distance below 1e-4, so float rounding in positions does not fail a check, and
    /// the failure message shows both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-4f, $"{expected} != {actual}");

    [Fact]
    public void Title_stands_two_seconds_with_the_hand_collider_off()
    {
        Collider selfcol = Find("hand").GetComponent<Collider>();
        LineRenderer beam = Find("hand").GetComponent<LineRenderer>();
        // With the constructor's frame, these 98 steps make 99 frames with the title still up; 2
        // more make 101, by which the title is gone and the hand collider is on.
        Engine.Step(98);
        Assert.NotNull(Find("title"));
        Assert.False(selfcol.enabled);
        Engine.Step(2);
        Assert.Null(Find("title"));
        Assert.True(selfcol.enabled);
        Assert.Equal((2, 0.3f, 0.06f), (beam.positionCount, beam.startWidth, beam.endWidth));
        Assert.NotNull(beam.material);
        Assert.Equal(0.1362853f, Find("hand").transform.localScale.x);
    }

    [Fact]
    public void Hand_contact_pushes_the_ballerina_to_the_hand_and_opens_the_cabinets()
    {
        // The first 100 frames pass the title, while the hand collider is still off and the hand
        // cannot touch anything.
        Engine.Step(100);
        Move("hand", -3, 2, 2);
        Vector3 velocity = Find("ballerina").GetComponent<Rigidbody>().velocity;
        // Only the signs are checked, negative x and positive y, so the strength of the push can
        // change without failing this test.
        Assert.True(velocity.x < 0 && velocity.y > 0);
        Assert.Equal(1, Count("auwhoosh(Clone)"));
        Assert.Equal(0, Count("lock1") + Count("lock2") + Count("lock3"));
    }

    [Fact]
    public void Guide_beam_shows_for_three_contacts_then_locks()
    {
        Engine.Step(100);
        LineRenderer beam = Find("hand").GetComponent<LineRenderer>();
        // Contacts 1 to 3 show the beam and the fourth leaves it off. In each round, moving the
        // hand to x 3 keeps the beam and moving it to x 0 hides it, and 210 idle frames separate
        // the rounds.
        for (int contact = 1; contact <= 4; contact++)
        {
            Move("hand", -3, 2, 2);
            Assert.Equal(contact <= 3, beam.enabled);
            if (contact == 1)
                Near(Vector3.Lerp(Find("hand").transform.position, Find("ballerina").transform.position, 0.8f), beam.GetPosition(1));
            Move("hand", 3, 2);
            Assert.True(beam.enabled);
            Move("hand", 0, 2);
            Assert.False(beam.enabled);
            Engine.Step(210);
        }
    }

    [Fact]
    public void Arrow_keys_hold_LB_and_RB_on_the_rig()
    {
        Animator rig = Find("holocapture").GetComponent<Animator>();
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Console output goes into log so the logged names can be searched, and the old writer is
        // put back after the loop.
        Console.SetOut(log);
        // The pairing is crossed: right holds par_LB and left holds par_RB. Each float reads 1
        // while the key is down and 0 two frames after release.
        foreach ((string key, string parameter, string logged) in new[] { ("right", "par_LB", "DebugLB"), ("left", "par_RB", "DebugRB") })
        {
            Input.SetKey(key, true);
            Engine.Step(2);
            Assert.Equal(1, rig.GetFloat(parameter));
            Input.SetKey(key, false);
            Engine.Step(2);
            Assert.Equal(0, rig.GetFloat(parameter));
            Assert.Contains(logged, log.ToString());
        }
        Console.SetOut(console);
    }

    [Fact]
    public void Zoom_starts_after_two_seconds_and_a_held_key_or_button_toggles_once_per_two_seconds()
    {
        Animator rig = Find("holocapture").GetComponent<Animator>();
        Transform capture = Find("holocapture").transform;
        // With the constructor's frame, 96 frames leave par_zoom at 0 and 102 set it to 1, so zoom
        // starts in between.
        Engine.Step(95);
        Assert.Equal(0, rig.GetFloat("par_zoom"));
        Engine.Step(6);
        Assert.Equal(1, rig.GetFloat("par_zoom"));
        Vector3 before = capture.position;
        Engine.Step();
        // The third argument is a count of decimal places, so one frame must move the capture 0.3
        // units, to three places.
        Assert.Equal(0.3f, Vector3.Distance(before, capture.position), 3);
        Engine.Step(10);
        Near(Find("player2").transform.position, capture.position);

        // Holding key 1 turns zoom off within 5 frames and brings the capture to original2. Kept
        // held, it stays off through 95 frames and is back on by 105, so a held key toggles again
        // only after about 100 frames, not every frame.
        Input.SetKey("1", true);
        Engine.Step(5);
        Assert.Equal(0, rig.GetFloat("par_zoom"));
        Near(Find("original2").transform.position, capture.position);
        Engine.Step(90);
        Assert.Equal(0, rig.GetFloat("par_zoom"));
        Engine.Step(10);
        Assert.Equal(1, rig.GetFloat("par_zoom"));
        Input.SetKey("1", false);
        Engine.Step(100);
        // After release and 100 idle frames, a single frame of button FOUR turns zoom off again.
        HoloPlayButton.SetButton(HP_Button.FOUR, true);
        Engine.Step();
        HoloPlayButton.SetButton(HP_Button.FOUR, false);
        Assert.Equal(0, rig.GetFloat("par_zoom"));

        // The Zoom and ZoomNo messages set the float without any input, each checked after one
        // frame.
        Find("holocapture").SendMessage("Zoom");
        Engine.Step();
        Assert.Equal(1, rig.GetFloat("par_zoom"));
        Find("holocapture").SendMessage("ZoomNo");
        Engine.Step();
        Assert.Equal(0, rig.GetFloat("par_zoom"));
    }

    [Fact]
    public void R_reloads_the_scene_afresh()
    {
        GameObject ballerina = Find("ballerina");
        Find("status1").SendMessage("on");
        // r is pressed for one frame, then released. On the next frame the ballerina is a new
        // object, status1 is hidden though it was turned on, and the title is back.
        Input.SetKey("r", true);
        Engine.Step();
        Input.SetKey("r", false);
        Engine.Step();
        Assert.NotSame(ballerina, Find("ballerina"));
        Assert.False(Shown("status1"));
        Assert.NotNull(Find("title"));
    }

    [Fact]
    public void Gems_count_the_figure_grounded_or_in_the_air_and_the_eleventh_lights_marker_1()
    {
        Engine.Step(100);
        // The hand at (-10, -6) is where gem1 is taken by the figure, yet gem1 stays, so the hand
        // does not collect gems.
        Move("hand", -10, -6);
        Assert.NotNull(Find("gem1"));
        Move("hand", 0, 2);
        // Gem n is reached at x = -12 + 2n, y -6, so gem1 at -10 and gem11 at 10. Odd gems get the
        // figure tagged Player_OnGround and even ones Player_InAir, so both tags must count.
        // status1 stays hidden through the tenth gem and shows after the eleventh.
        for (int gem = 1; gem <= 11; gem++)
        {
            Assert.False(Shown("status1"));
            Find("ballerina").tag = gem % 2 == 0 ? "Player_InAir" : "Player_OnGround";
            Move("ballerina", -12 + 2 * gem, -6);
            Assert.Null(Find("gem" + gem));
        }
        Assert.True(Shown("status1"));
        Assert.Equal(11, Count("augem(Clone)"));
    }

    [Fact]
    public void Hole_pushes_the_figure_then_locks_until_Bool_and_lights_marker_2()
    {
        Rigidbody body = Find("ballerina").GetComponent<Rigidbody>();
        // Five frames at the hole, (-6.5, -12), light status2 and push the figure toward positive
        // x.
        Move("ballerina", -6.5f, -12, 5);
        Assert.True(Shown("status2"));
        Assert.True(body.velocity.x > 0);
        // After 45 frames a second entry leaves the figure at rest, as the hole is locked; the
        // Bool message then makes it push again within two frames.
        Engine.Step(45);
        Move("ballerina", -6.5f, -12, 2);
        Assert.Equal(0, body.velocity.magnitude);
        Find("ballerina").SendMessage("Bool");
        Engine.Step(2);
        Assert.True(body.velocity.x > 0);
    }

    [Theory]
    [InlineData("musicbox", "status3", -3)]
    [InlineData("jar", "status4", 0)]
    public void Dancing_station_plays_its_clip_while_the_figure_is_inside(string station, string marker, float x)
    {
        Animator anim = Find(station).GetComponent<Animator>();
        AudioSource clip = Find(station).GetComponent<AudioSource>();
        // The figure is put back at the station on each of 50 frames in a row, long enough for the
        // clip to play past 0.9.
        for (int frame = 0; frame < 50; frame++)
            Move("ballerina", x, -12);
        Assert.Equal(1, anim.GetFloat("par_dance"));
        Assert.True(clip.isPlaying && clip.time > 0.9f);
        Assert.True(Shown(marker));
        // Leaving to (0, -2) for two frames sets par_dance back to 0 and stops the clip.
        Move("ballerina", 0, -2, 2);
        Assert.Equal(0, anim.GetFloat("par_dance"));
        Assert.False(clip.isPlaying);
    }

    [Fact]
    public void Ball_hit_stops_its_animator_once_until_RollTran()
    {
        Animator anim = Find("ball").GetComponent<Animator>();
        // The first hit at (3, -12) turns the animator off and lights status5. Re-enabled in the
        // test, a second hit leaves it on, and only after RollTran does a hit turn it off again.
        // Stepping out to (0, -2) between hits makes each hit a new contact.
        Move("ballerina", 3, -12);
        Assert.False(anim.enabled);
        Assert.True(Shown("status5"));
        Move("ballerina", 0, -2);
        anim.enabled = true;
        Move("ballerina", 3, -12);
        Assert.True(anim.enabled);
        Move("ballerina", 0, -2);
        Find("ball").SendMessage("RollTran");
        Move("ballerina", 3, -12);
        Assert.False(anim.enabled);
    }

    [Fact]
    public void Wish_lights_marker_6_for_the_grounded_figure_only()
    {
        Engine.Step(100);
        // The hand at the wish spot lights nothing; only the ballerina there does, each checked
        // after two frames.
        Move("hand", 6, -12, 2);
        Assert.False(Shown("status6"));
        Move("hand", 0, 2);
        Move("ballerina", 6, -12, 2);
        Assert.True(Shown("status6"));
    }

    [Fact]
    public void Markers_start_hidden_and_all_six_send_KeyReady()
    {
        Animator key = Find("key").GetComponent<Animator>();
        // Markers are turned on one at a time. key's par_dance is still 0 after the frame before
        // each one, and 2 frames after the sixth it reads 1.
        for (int n = 1; n <= 6; n++)
        {
            Assert.False(Shown("status" + n));
            Engine.Step();
            Assert.Equal(0, key.GetFloat("par_dance"));
            Find("status" + n).SendMessage("on");
            Assert.True(Shown("status" + n));
        }
        Engine.Step(2);
        Assert.Equal(1, key.GetFloat("par_dance"));
    }

    [Fact]
    public void Final_collider_ends_only_after_KeyReady_then_closes_the_doors_and_reloads()
    {
        GameObject key = Find("key");
        Animator doors = Find("doors").GetComponent<Animator>();
        // Touching the final spot at (9, -12) before KeyReady lights nothing; the figure steps
        // away so the later touch starts a new contact.
        Move("ballerina", 9, -12);
        Assert.False(Shown("status7"));
        Move("ballerina", 0, -2);
        for (int n = 1; n <= 6; n++)
            Find("status" + n).SendMessage("on");
        Engine.Step();
        // With all six markers on and a frame played, the touch shows status7 and keyhand and
        // hides key.
        Move("ballerina", 9, -12);
        Assert.True(Shown("status7") && Shown("keyhand"));
        Assert.False(Shown("key"));
        // The doors stay open for 48 frames and close by 51. The key is still the same object 296
        // frames after the touch and a new one by 306, which is the reload.
        Engine.Step(48);
        Assert.Equal(0, doors.GetFloat("par_close"));
        Engine.Step(3);
        Assert.Equal(1, doors.GetFloat("par_close"));
        Engine.Step(245);
        Assert.Same(key, Find("key"));
        Engine.Step(10);
        Assert.NotSame(key, Find("key"));
    }

    [Fact]
    public void Held_mouse_drags_the_hand_to_its_world_point_at_z_0()
    {
        // Expected: the world point of screen (1440, 810) at depth 0.92, with z then set to 0.
        Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(1440, 810, 0.92f));
        Input.mousePosition = new Vector3(1440, 810, 0);
        Input.SetMouseButton(0, true);
        Engine.Step(2);
        Near(new Vector3(point.x, point.y, 0), Find("hand").transform.position);
        Input.SetMouseButton(0, false);
        Engine.Step();
        // After the button is released, moving the mouse to (100, 100) leaves the hand where it
        // was.
        Input.mousePosition = new Vector3(100, 100, 0);
        Engine.Step();
        Near(new Vector3(point.x, point.y, 0), Find("hand").transform.position);
    }

    [Fact]
    public void Pad_pushes_past_the_dead_zone_and_only_exact_idle_turns_gravity_on()
    {
        Rigidbody pad = Find("pad").GetComponent<Rigidbody>();
        pad.useGravity = false;
        // Horizontal is inverted (0.5 pushes x by -2.5) while Vertical is not. 0.1 gives no push,
        // inside the dead zone, yet gravity stays off; only the final Step, with every input at
        // exactly zero, turns it on.
        foreach ((string input, float value, Vector3 push) in new[] {
            ("Horizontal", 0.5f, new Vector3(-2.5f, 0, 0)), ("Horizontal", -0.5f, new Vector3(2.5f, 0, 0)),
            ("Vertical", 0.5f, new Vector3(0, 2.5f, 0)), ("Vertical", -0.5f, new Vector3(0, -2.5f, 0)),
            ("Horizontal", 0.1f, Vector3.zero), ("right shift", 1f, new Vector3(0, 0, -2.5f)), ("right ctrl", 1f, new Vector3(0, 0, 2.5f)) })
        {
            // Axis and key are both set under the same name, since the table mixes axis names with
            // key names, and both are cleared before the check.
            Place(pad.gameObject, 20, 20);
            Input.SetAxis(input, value);
            Input.SetKey(input, true);
            Engine.Step();
            Input.SetAxis(input, 0);
            Input.SetKey(input, false);
            Near(push * Time.deltaTime, pad.velocity);
            Assert.False(pad.useGravity);
        }
        Engine.Step();
        Assert.True(pad.useGravity);
    }

    [Fact]
    public void Follower_takes_the_ballerinas_x_and_y_and_keeps_its_z()
    {
        Move("ballerina", 2, 3);
        // x and y come from the ballerina at (2, 3), while z stays 5.
        Assert.Equal(new Vector3(2, 3, 5), Find("follower").transform.position);
    }

    [Fact]
    public void Light_trail_spawns_one_unit_ahead_with_the_same_rotation()
    {
        Transform lighttrail = Find("lighttrail").transform;
        lighttrail.gameObject.SendMessage("SpawnTrail");
        Transform clone = Find("trail(Clone)").transform;
        // The clone appears one unit along the spawner's forward axis, with the same rotation.
        Near(lighttrail.position + lighttrail.forward, clone.position);
        Assert.Equal(lighttrail.rotation, clone.rotation);
    }

    [Fact]
    public void Spark_end_removes_the_spawned_trail()
    {
        Find("lighttrail").SendMessage("SpawnTrail");
        // PrefabEnd on the clone removes only the clone; the trail it was copied from is still
        // found.
        Find("trail(Clone)").SendMessage("PrefabEnd");
        Assert.Null(Find("trail(Clone)"));
        Assert.NotNull(Find("trail"));
    }
}
