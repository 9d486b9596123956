// Plays the host's part that Unity plays: wires the scene as the Inspector would, steps frames,
// plays the buttons and the player, and prints what each job did.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each new scene makes new objects and queues new Start calls, but the engine clock and the static
/// flags stay shared.
/// </summary>
public class adven_scene
{
    public adven_script adven;
    public admob_script admob;
    public GameObject ground_chk;
    /// <summary>
    /// Length 18 must match the loop below, which writes each entry into adven_script's public
    /// field of the same name.
    /// </summary>
    public GameObject[] trap_sets = new GameObject[18];

    // Wires the scene and steps once, so that each script's Start runs.
    public adven_scene()
    {
        // In this stub each new Camera becomes Camera.main, so this is the camera that Main and
        // the tests move.
        new GameObject("Main Camera").AddComponent<Camera>();

        // AddComponent only queues Start, which runs at the Step below, so every field set in
        // between is in place before adven_script's Start sees it.
        adven = new GameObject("adven").AddComponent<adven_script>();
        adven.trap_obj = new GameObject("trap_obj");
        adven.run_icon = new GameObject("run_icon");
        adven.top_set = new GameObject("top_set");
        // The panel's resting height: the tests expect 460 after the slide in and 700 again after
        // adven_end.
        adven.top_set.transform.localPosition = new Vector3(0, 700, 0);
        adven.adven_info_text = new GameObject("adven_info_text").AddComponent<Text>();
        for (int i = 0; i < 18; i++)
        {
            trap_sets[i] = new GameObject("trap_set_" + (i + 1) + "_obj");
            // Names run trap_set_1_obj to trap_set_18_obj; if adven_script has no public field of
            // that name, GetField gives null and SetValue throws.
            typeof(adven_script).GetField(trap_sets[i].name).SetValue(adven, trap_sets[i]);
        }

        admob = new GameObject("admob").AddComponent<admob_script>();
        ground_chk = new GameObject("ground_chk");
        ground_chk.AddComponent<adven_ground_chk>();

        Engine.Step(0);
    }

    // Steps this many frames of 0.033 s.
    public static void frames(int count)
    {
        // 30 frames come to about 0.99 s and 31 to about 1.02 s, on either side of the 1 s the
        // tests check; Engine.time is never reset, so it keeps counting across scenes.
        for (int i = 0; i < count; i++) Engine.Step(0.033f);
    }

    // Delivers a trigger message to the ground checker from a new object of this name.
    public void touch(string method_name, string name)
    {
        // Every MonoBehaviour on ground_chk that has a method of that name receives a Collider2D
        // whose object carries the given name.
        ground_chk.SendMessage(method_name, new GameObject(name).AddComponent<Collider2D>());
    }

    static void Main()
    {
        adven_scene scene = new adven_scene();
        Console.WriteLine("after Start: traps shown " + scene.adven.trap_obj.activeSelf + ", notice shown " + scene.adven.adven_info_text.enabled);

        player_act.adven_bool = true;
        scene.adven.adven_start();
        foreach (GameObject trap in scene.trap_sets) Console.WriteLine(trap.name + " at x " + trap.transform.position.x + ", y " + trap.transform.position.y);
        Console.WriteLine("run start: traps shown " + scene.adven.trap_obj.activeSelf);
        frames(20);
        Console.WriteLine("after 20 frames: top panel y " + scene.adven.top_set.transform.localPosition.y);
        Camera.main.transform.position = new Vector3(16000, 0, -10);
        // 20 + 12 = 32 frames after adven_start, past the 1 s at which the tests expect the notice
        // to start showing.
        frames(12);
        Console.WriteLine("camera at x 16000: marker x " + scene.adven.run_icon.transform.localPosition.x + ", notice shown " + scene.adven.adven_info_text.enabled + ", alpha " + scene.adven.adven_info_text.color.a);

        scene.touch("OnTriggerEnter2D", "stone (Clone)");
        Console.WriteLine("touching 'stone (Clone)': jump_ready " + player_act.jump_ready);
        scene.touch("OnTriggerEnter2D", "ground_set_1");
        Console.WriteLine("touching 'ground_set_1': jump_ready " + player_act.jump_ready);
        scene.touch("OnTriggerExit2D", "ground_set_1");
        Console.WriteLine("leaving 'ground_set_1': jump_ready " + player_act.jump_ready);

        player_act.adven_bool = false;
        frames(2);
        Console.WriteLine("run over: notice shown " + scene.adven.adven_info_text.enabled);
        scene.adven.adven_end();
        scene.adven.adven_trap_hide();
        frames(20);
        Console.WriteLine("after adven_end: top panel y " + scene.adven.top_set.transform.localPosition.y + ", traps shown " + scene.adven.trap_obj.activeSelf);

        scene.admob.admob_show();
        Console.WriteLine("admob_show: admob_view_chk_bool " + admob_script.admob_view_chk_bool);
        scene.admob.admob_hide();
        Console.WriteLine("admob_hide: admob_view_chk_bool " + admob_script.admob_view_chk_bool);
    }
}
