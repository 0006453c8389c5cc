/*
 * Builds HOLOS4 and then drives it frame by frame, setting keys, axes, mouse and HoloPlay buttons
 * through the stubs, placing objects and sending messages. It prints after each job what the
 * scripts changed. Each Engine.Step advances 0.02 s of scene time, so Step(100) is 2 s. After each
 * reload (the r key and the ending) it looks up hand and ballerina again, because the old objects
 * are gone. Station repeats one pattern for the music box and the jar.
 */
using System;
using System.Linq;
using HoloPlaySDK;
using UnityEngine;
using static Holos4;

// The start: builds HOLOS4 and plays every job as a person would, printing after each what the code did.
Start();
// The first step runs Start on every script built by Holos4.
Engine.Step();
GameObject hand = Find("hand"), ballerina = Find("ballerina");
// Build gives the hand no LineRenderer, so this reads one added by a script on hand during that
// first step. Without one it is null and the beam reads below would throw.
LineRenderer beam = hand.GetComponent<LineRenderer>();
bool titleAtLoad = Find("title") != null, colliderAtLoad = hand.GetComponent<Collider>().enabled;
// 100 steps at 0.02 s make the 2 s the print refers to.
Engine.Step(100);
Console.WriteLine($"1 title: at load title there {titleAtLoad}, hand collider on {colliderAtLoad}; 2 s later title there {Find("title") != null}, collider on {hand.GetComponent<Collider>().enabled}; hand scale {hand.transform.localScale}, beam {beam.positionCount} points, widths {beam.startWidth}/{beam.endWidth}, material set {beam.material != null}");

// (-3, 2) lies inside the rsdetect zone.
Place(hand, -3, 2);
Engine.Step(2);
Console.WriteLine($"2 hand contact: ballerina pushed at {ballerina.GetComponent<Rigidbody>().velocity} toward the hand, whoosh clones {Count("auwhoosh(Clone)")}, cabinet locks left {Count("lock1") + Count("lock2") + Count("lock3")}");

Console.Write($"3 guide beam: contact 1 draws it from {beam.GetPosition(0)} to {beam.GetPosition(1)} (ballerina at {ballerina.transform.position});");
// (3, 2) is the grabdetect zone, and (0, 2) is outside both: 3 units away against radii of 0.3 +
// 0.5.
Place(hand, 3, 2);
Engine.Step();
Console.Write($" GrabDetect222 entry shows it {beam.enabled},");
Place(hand, 0, 2);
Engine.Step();
Console.Write($" exit hides it {!beam.enabled};");
for (int contact = 2; contact <= 4; contact++)
{
    // Waits 210 steps, 4.2 s, before each further contact.
    Engine.Step(210);
    Place(hand, -3, 2);
    Engine.Step(2);
    Console.Write($" contact {contact} draws it {beam.enabled},");
    Place(hand, 3, 2);
    Engine.Step();
    Place(hand, 0, 2);
    Engine.Step();
}
Console.WriteLine(" so beamlock is set after three contacts");

Animator rig = Find("holocapture").GetComponent<Animator>();
// SetKey takes effect only at the next Step, which turns the change into a down edge, so a key
// must stay held across a Step and needs another Step after release for its up edge.
Input.SetKey("right", true);
Engine.Step(2);
float rightHeld = rig.GetFloat("par_LB");
Input.SetKey("right", false);
Input.SetKey("left", true);
Engine.Step(2);
float rightReleased = rig.GetFloat("par_LB"), leftHeld = rig.GetFloat("par_RB");
Input.SetKey("left", false);
Engine.Step(2);
Console.WriteLine($"4 rig buttons (logged above): right held par_LB {rightHeld}, released {rightReleased}; left held par_RB {leftHeld}, released {rig.GetFloat("par_RB")}");

Transform capture = Find("holocapture").transform;
Console.Write($"5 zoom: on since 2 s after load par_zoom {rig.GetFloat("par_zoom")}, rig at {capture.position} (player2);");
Input.SetKey("1", true);
Engine.Step(3);
Input.SetKey("1", false);
Console.Write($" key 1 par_zoom {rig.GetFloat("par_zoom")}, rig at {capture.position};");
Engine.Step(100);
// HoloPlayButton.GetButton reads the held set directly, with no per-frame edge.
HoloPlayButton.SetButton(HP_Button.TWO, true);
Engine.Step(3);
HoloPlayButton.SetButton(HP_Button.TWO, false);
Console.Write($" button TWO par_zoom {rig.GetFloat("par_zoom")};");
// SendMessage calls the named method at once on each script of holocapture, logging when none has
// it.
Find("holocapture").SendMessage("ZoomNo");
Engine.Step();
Console.Write($" ZoomNo {rig.GetFloat("par_zoom")};");
Find("holocapture").SendMessage("Zoom");
Engine.Step();
Console.WriteLine($" Zoom {rig.GetFloat("par_zoom")}");

Input.SetKey("r", true);
Engine.Step();
Input.SetKey("r", false);
// A scene load requested during a step happens at the end of that step, so this following step is
// the one that runs Start on the rebuilt objects.
Engine.Step();
// Compares references: the old ballerina left Engine.objects when the scene reloaded.
Console.WriteLine($"6 reload: new ballerina {Find("ballerina") != ballerina}, title back {Find("title") != null}, cabinet locks back {Count("lock1") + Count("lock2") + Count("lock3")}, whoosh clones {Count("auwhoosh(Clone)")}");
Engine.Step(100);
// The old references point to destroyed objects, so they are fetched again by name.
hand = Find("hand");
ballerina = Find("ballerina");

// (9, -12) is finalcollider; the result is kept to compare after markers 1 to 6 are lit.
Place(ballerina, 9, -12);
Engine.Step();
bool endingBeforeKeyReady = Shown("status7");
Place(ballerina, 0, -2);
Engine.Step();

for (int gem = 1; gem <= 10; gem++)
{
    // -12 + 2n puts gem n at x = -10 for n = 1 up to 8 for n = 10; (10, -6) below is gem11.
    Place(ballerina, -12 + 2 * gem, -6);
    Engine.Step();
}
Console.Write($"7 gems: 10 taken, marker 1 shown {Shown("status1")};");
Place(ballerina, 10, -6);
Engine.Step(2);
Console.WriteLine($" the 11th: marker 1 shown {Shown("status1")}, gems left {Enumerable.Range(1, 11).Sum(n => Count("gem" + n))}, augem clones {Count("augem(Clone)")}");

Rigidbody body = ballerina.GetComponent<Rigidbody>();
// Five steps make the 0.1 s of the print.
Place(ballerina, -6.5f, -12);
Engine.Step(5);
Console.Write($"8 hole: marker 2 shown {Shown("status2")}; pushed to speed {body.velocity.magnitude:F2} after 0.1 s;");
// Forty-five more steps bring the time inside to 50 steps, 1 s.
Engine.Step(45);
Place(ballerina, -6.5f, -12);
Engine.Step(2);
Console.Write($" placed at rest after 1 s, locked: speed {body.velocity.magnitude:F2};");
ballerina.SendMessage("Bool");
Engine.Step(2);
Console.WriteLine($" after Bool pushed again to {body.velocity.magnitude:F2}");

Station("9 music box", "musicbox", "status3", -3);
Station("10 jar", "jar", "status4", 0);

Animator ballAnim = Find("ball").GetComponent<Animator>();
Place(ballerina, 3, -12);
Engine.Step();
Console.Write($"11 ball: hit: animator enabled {ballAnim.enabled}, marker 5 shown {Shown("status5")};");
Place(ballerina, 0, -2);
Engine.Step();
// Turned back on by hand to see whether a later hit turns it off again.
ballAnim.enabled = true;
Place(ballerina, 3, -12);
Engine.Step();
Console.Write($" a later hit: enabled {ballAnim.enabled};");
Place(ballerina, 0, -2);
Engine.Step();
Find("ball").SendMessage("RollTran");
Place(ballerina, 3, -12);
Engine.Step();
Console.Write($" after RollTran a hit: enabled {ballAnim.enabled};");
Find("ball").SendMessage("Kick");
Find("ball").SendMessage("NoKick");
Find("ball").SendMessage("ReturntoStart");
Console.WriteLine(" Kick, NoKick, ReturntoStart received");

Place(hand, 6, -12);
Engine.Step(2);
Console.Write($"12 wish: the hand (not the figure) inside lights marker 6 {Shown("status6")};");
// The hand leaves first so that only the figure is inside the wish zone.
Place(hand, 0, 2);
Place(ballerina, 6, -12);
Engine.Step(2);
Console.WriteLine($" the figure lights it {Shown("status6")}");

Place(ballerina, 0, -2);
Engine.Step();
Console.WriteLine($"13 markers: 1-6 shown {Enumerable.Range(1, 6).All(n => Shown("status" + n))}, Scr_Status6 sent KeyReady: key dances (par_dance {Find("key").GetComponent<Animator>().GetFloat("par_dance")})");

Place(ballerina, 9, -12);
Engine.Step();
Console.Write($"14 key and ending: before KeyReady entering lit marker 7 {endingBeforeKeyReady}; now marker 7 shown {Shown("status7")}, key hand shown {Shown("keyhand")}, key shown {Shown("key")};");
Animator doors = Find("doors").GetComponent<Animator>();
// Counted from the entering step: 49 steps are 0.98 s and 51 steps are 1.02 s, bracketing 1 s.
Engine.Step(49);
Console.Write($" doors par_close {doors.GetFloat("par_close")} at 0.98 s,");
Engine.Step(2);
Console.Write($" {doors.GetFloat("par_close")} at 1.02 s;");
GameObject oldKey = Find("key");
// 49 + 2 + 248 = 299 steps make 5.98 s, and two more make 6.02 s.
Engine.Step(248);
Console.Write($" at 5.98 s same scene {Find("key") == oldKey},");
Engine.Step(2);
Console.WriteLine($" at 6.02 s HOLOS4 reloaded {Find("key") != oldKey}, marker 7 shown {Shown("status7")}");
Engine.Step(100);
hand = Find("hand");
ballerina = Find("ballerina");

// Three quarters across and up the stub camera's 1920 by 1080 screen.
Input.mousePosition = new Vector3(1440, 810, 0);
Input.SetMouseButton(0, true);
Engine.Step(2);
Console.Write($"15 mouse drag: held, the hand follows the mouse to {hand.transform.position};");
Input.SetMouseButton(0, false);
Engine.Step();
Input.mousePosition = new Vector3(100, 100, 0);
Engine.Step();
Console.WriteLine($" released and moved, it stays at {hand.transform.position}");

Rigidbody pad = Find("pad").GetComponent<Rigidbody>();
Console.Write($"16 pad push: gravity on at rest {pad.useGravity}, turned off to read the pushes;");
pad.useGravity = false;
// Names beginning with "right" are keys; the others are axes set to the given value.
foreach ((string axis, float value) in new[] { ("Horizontal", 0.5f), ("Horizontal", -0.5f), ("Vertical", 0.5f), ("Vertical", -0.5f), ("right shift", 1f), ("right ctrl", 1f) })
{
    // Place clears the velocity, so each push is read from rest.
    Place(pad.gameObject, 20, 20);
    if (axis.StartsWith("right"))
        Input.SetKey(axis, true);
    else
        Input.SetAxis(axis, value);
    Engine.Step();
    // Both are reset whichever was set; removing a key that is not held, or setting an axis to 0,
    // changes nothing.
    Input.SetKey(axis, false);
    Input.SetAxis(axis, 0);
    // Dividing the one-step velocity by 0.02 gives the change per second; a velocity of 0.1 prints
    // as 5.
    Console.Write($" {axis} {value} pushes {pad.velocity / Time.deltaTime},");
}
Console.Write($" gravity on while pushing {pad.useGravity};");
// A step with every input released.
Engine.Step();
Console.WriteLine($" all idle turns it on {pad.useGravity}");

Place(ballerina, 2, 3);
Engine.Step();
Console.WriteLine($"17 follower: ballerina at {ballerina.transform.position}, follower at {Find("follower").transform.position}");

GameObject lighttrail = Find("lighttrail");
// Runs at once, so the clone can be found without a step.
lighttrail.SendMessage("SpawnTrail");
Console.WriteLine($"18 light trail: object at {lighttrail.transform.position} facing {lighttrail.transform.forward}, trail clone at {Find("trail(Clone)").transform.position}, same rotation {Find("trail(Clone)").transform.rotation.Equals(lighttrail.transform.rotation)}");

Find("trail(Clone)").SendMessage("PrefabEnd");
Engine.Step();
Console.WriteLine($"19 spark end: trail clone gone {Find("trail(Clone)") == null}");

// Uses the top-level ballerina, which by then holds the object fetched after the last reload.
void Station(string job, string name, string marker, float x)
{
    Animator anim = Find(name).GetComponent<Animator>();
    AudioSource clip = Find(name).GetComponent<AudioSource>();
    // Re-placing every step holds the figure still inside for 50 steps, 1 s.
    for (int frame = 0; frame < 50; frame++)
    {
        Place(ballerina, x, -12);
        Engine.Step();
    }
    // Engine.Step adds 0.02 s to time for each step a clip plays, and Play resets it to 0.
    Console.Write($"{job}: inside for 1 s par_dance {anim.GetFloat("par_dance")}, clip playing {clip.isPlaying} for {clip.time:F2} s, marker shown {Shown(marker)};");
    Place(ballerina, 0, -2);
    Engine.Step(2);
    Console.WriteLine($" left: par_dance {anim.GetFloat("par_dance")}, clip playing {clip.isPlaying}");
}
