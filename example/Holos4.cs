/*
 * Registers a builder for the HOLOS4 scene, then loads it. The builder creates each object with
 * Make, gives it colliders through Zone, and creates markers through Marker. It then sets the
 * public fields of the scripts so that each script holds the objects it must message. Engine.Load
 * destroys every object before it calls the registered builder, so each reload yields fresh
 * objects, and references a caller kept point to removed ones. Find, Count, Shown and Place let
 * the host read and set that scene by object name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the HOLOS4 scene's part: one object per role, the scripts of src/ on them and every public field wired.
/// Registered with SceneManager, so R and the ending build it again.
/// </summary>
public static class Holos4
{
    public static void Start()
    {
        // The builder must be registered before Engine.Load, which looks it up in the dictionary
        // and would throw KeyNotFoundException for an unknown name.
        SceneManager.builders["HOLOS4"] = Build;
        Engine.Load("HOLOS4");
    }

    /// <summary>
    /// Gives the first live object of that name, or null. Destroyed objects leave Engine.objects,
    /// so after a reload this finds the new one, and clones never match because Instantiate appends
    /// "(Clone)".
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    /// <summary>
    /// Used with exact names such as "lock1" or "augem(Clone)"; gives 0 when none is left.
    /// </summary>
    public static int Count(string name) => Engine.objects.Count(o => o.name == name);

    /// <summary>
    /// Throws NullReferenceException when no object has that name or it has no Renderer.
    /// </summary>
    public static bool Shown(string name) => Find(name).GetComponent<Renderer>().enabled;

    /// <summary>Puts an object at a place, at rest.</summary>
    public static void Place(GameObject thing, float x, float y)
    {
        // Keeps z, so Place(hand, -3, 2) puts hand at (-3, 2, 0) on its own depth plane.
        thing.transform.position = new Vector3(x, y, thing.transform.position.z);
        // Only objects with a Rigidbody have a velocity to clear; others are just moved.
        Rigidbody body = thing.GetComponent<Rigidbody>();
        if (body != null)
            body.velocity = Vector3.zero;
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.objects, so build order is the order in
    /// which Start and Update reach the scripts.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z = 0, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// The callers pass trigger false only for the ballerina and the ball.
    /// </summary>
    static Collider Zone(GameObject owner, float radius, bool trigger = true)
    {
        Collider zone = owner.AddComponent<Collider>();
        zone.radius = radius;
        zone.isTrigger = trigger;
        return zone;
    }

    /// <summary>
    /// Makes "status" + n at (n, 10), so n = 6 gives status6 at (6, 10, 0). The Renderer is added
    /// before T, so a RequireComponent for Renderer on T would find it and not add a second one.
    /// </summary>
    static GameObject Marker<T>(int n, Action<T, Renderer> wire) where T : Component, new()
    {
        GameObject marker = Make("status" + n, n, 10);
        Renderer rend = marker.AddComponent<Renderer>();
        wire(marker.AddComponent<T>(), rend);
        return marker;
    }

    static void Build()
    {
        // The MainCamera tag is what Camera.main searches for.
        GameObject camera = Make("Main Camera", 0, 0, -10, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Scr_LineDraw>();

        // Prefabs: plain objects out of reach of the others.
        GameObject augem = Make("augem", 1000, 1000), auwhoosh = Make("auwhoosh", 1000, 1000), trail = Make("trail", 1000, 1000);
        // Instantiate copies each component, so every clone of trail carries its own
        // Scr_PrefabSpark, with started reset so its Start runs.
        trail.AddComponent<Scr_PrefabSpark>();

        GameObject holocapture = Make("holocapture", -1.2f, 0.73f, 2.66f);
        Scr_LBRB rig = holocapture.AddComponent<Scr_LBRB>();
        // The Program reads this Animator back with GetComponent<Animator> on holocapture.
        rig.anim = holocapture.AddComponent<Animator>();
        rig.player2 = Make("player2", -0.5f, 0.5f, 1.5f).transform;
        // original2 starts at the same place as holocapture.
        rig.original2 = Make("original2", -1.2f, 0.73f, 2.66f).transform;

        // Scr_Event2Hole reacts only to the tag Player_OnGround, so renaming it silences the hole.
        GameObject ballerina = Make("ballerina", 0, -2, 0, "Player_OnGround");
        Zone(ballerina, 0.5f, false);
        ballerina.AddComponent<Rigidbody>().useGravity = false;
        Scr_MovetoMousev2 figure = ballerina.AddComponent<Scr_MovetoMousev2>();

        GameObject hand = Make("hand", 0, 2);
        Scr_RSDetect detect = hand.AddComponent<Scr_RSDetect>();
        hand.AddComponent<Scr_MovetoMouse>();
        detect.selfcol = Zone(hand, 0.3f);
        // Both fields point to the same ballerina object.
        detect.ballerina = detect._target = ballerina;
        detect.rscursor = hand;
        detect.titles = Make("title", 0, 4);
        detect.holocapture = holocapture;
        detect.auwhoosh = auwhoosh;
        detect.beamMaterial = new Material();
        figure.rscursor = hand.transform;
        // These two zones have no script; only their tags set them apart. The Program moves the
        // hand to (-3, 2) and (3, 2) to touch them.
        Zone(Make("rsdetect", -3, 2, 0, "RSDetect"), 0.5f);
        Zone(Make("grabdetect", 3, 2, 0, "GrabDetect222"), 0.5f);

        GameObject[] cabinets = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // For i = 0..2 this gives x = -6, -3, 0 at y = 6, with each lock one unit above its
            // cabinet.
            cabinets[i] = Make("cabinet" + (i + 1), -6 + 3 * i, 6);
            cabinets[i].AddComponent<Scr_TitleText>().rend = Make("lock" + (i + 1), -6 + 3 * i, 7);
        }
        detect.unlockcabinet1 = cabinets[0];
        detect.unlockcabinet2 = cabinets[1];
        detect.unlockcabinet3 = cabinets[2];

        // Key, keyhand and doors are made before their scripts because marker 6 and finalcollider
        // need key as a reference.
        GameObject key = Make("key", 9, -15), keyhand = Make("keyhand", 9, -16), doors = Make("doors", 9, -17);
        GameObject finalcollider = Make("finalcollider", 9, -12);
        Zone(finalcollider, 0.5f);
        finalcollider.AddComponent<Scr_FinalCollide>().rendon = key;

        // Marker 6 is built first because markers 1 to 5 are given it as sendstat; marker 7 gets
        // no sendstat.
        GameObject status6 = Marker<Scr_Status6>(6, (s, r) => { s.rend = r; s.tokey = key; s.tocollide = finalcollider; });
        GameObject status1 = Marker<Scr_Status1>(1, (s, r) => { s.rend = r; s.sendstat = status6; });
        GameObject status2 = Marker<Scr_Status2>(2, (s, r) => { s.rend = r; s.sendstat = status6; });
        GameObject status3 = Marker<Scr_Status3>(3, (s, r) => { s.rend = r; s.sendstat = status6; });
        GameObject status4 = Marker<Scr_Status4>(4, (s, r) => { s.rend = r; s.sendstat = status6; });
        GameObject status5 = Marker<Scr_Status5>(5, (s, r) => { s.rend = r; s.sendstat = status6; });
        GameObject status7 = Marker<Scr_Status7>(7, (s, r) => s.rend = r);

        GameObject gemcontrol = Make("gemcontrol", 0, -8);
        gemcontrol.AddComponent<Scr_GemControl>().status1 = status1;
        // Eleven gems at x = -10 + 2i: gem1 sits at -10 and gem11 at 10, all at y = -6, sharing
        // one gemctrl and one augem.
        for (int i = 0; i < 11; i++)
        {
            GameObject gem = Make("gem" + (i + 1), -10 + 2 * i, -6);
            Zone(gem, 0.5f);
            Scr_Gem scrgem = gem.AddComponent<Scr_Gem>();
            scrgem.gemctrl = gemcontrol;
            scrgem.augem = augem;
        }

        GameObject hole = Make("hole", -6, -12);
        // A radius of 1.5 makes the hole wider than the 0.5 zones; (-6.5, -12) is inside it.
        Zone(hole, 1.5f);
        Scr_Event2Hole scrhole = hole.AddComponent<Scr_Event2Hole>();
        scrhole.ballerina = ballerina;
        scrhole.status2 = status2;
        figure.hole = hole.transform;

        GameObject musicbox = Make("musicbox", -3, -12);
        Zone(musicbox, 0.5f);
        Scr_Event3MusicBox box = musicbox.AddComponent<Scr_Event3MusicBox>();
        box.anim = musicbox.AddComponent<Animator>();
        box.audiosource = musicbox.AddComponent<AudioSource>();
        box.status3 = status3;

        GameObject jar = Make("jar", 0, -12);
        Zone(jar, 0.5f);
        Scr_Event4Jar scrjar = jar.AddComponent<Scr_Event4Jar>();
        scrjar.anim = jar.AddComponent<Animator>();
        scrjar.audiosource = jar.AddComponent<AudioSource>();
        scrjar.status4 = status4;

        GameObject ball = Make("ball", 3, -12);
        Scr_Event5Ball scrball = ball.AddComponent<Scr_Event5Ball>();
        scrball.anim = ball.AddComponent<Animator>();
        (scrball.rb = ball.AddComponent<Rigidbody>()).useGravity = false;
        // The ball's collider is solid, like the ballerina's.
        scrball.colz = Zone(ball, 0.5f, false);
        scrball.status5 = status5;

        GameObject wish = Make("wish", 6, -12);
        Zone(wish, 0.5f);
        wish.AddComponent<Scr_Event6Wish>().status6 = status6;

        Scr_Event7Key scrkey = key.AddComponent<Scr_Event7Key>();
        scrkey.anim = key.AddComponent<Animator>();
        scrkey.rend = key.AddComponent<Renderer>();
        scrkey.activateend = keyhand;
        scrkey.status7 = status7;
        Scr_Event7KeyHand scrkeyhand = keyhand.AddComponent<Scr_Event7KeyHand>();
        scrkeyhand.rend = keyhand.AddComponent<Renderer>();
        scrkeyhand.doors = doors;
        // Scr_Doors writes par_close to this Animator every Update: 0 from Start, 1 after
        // CloseAgain.
        doors.AddComponent<Scr_Doors>().anim = doors.AddComponent<Animator>();

        GameObject pad = Make("pad", 20, 20);
        pad.AddComponent<Rigidbody>().useGravity = false;
        pad.AddComponent<Scr_Xbox>();
        Make("follower", 0, 0, 5).AddComponent<Scr_LookAt>().ballerina = ballerina.transform;
        GameObject lighttrail = Make("lighttrail", 0, 8);
        // Rotates 90 degrees about y. Through the quaternion product, forward (0, 0, 1) becomes
        // (1, 0, 0).
        lighttrail.transform.rotation = new Quaternion(0, 0.7071068f, 0, 0.7071068f);
        lighttrail.AddComponent<Scr_LightTrail>().trail = trail;
    }
}
