/*
 * Drives adventure mode through adven_scene and asserts what is left in the scene: trap placement,
 * the top panel's height, the run marker, the blinking notice, the jump flag and the banner flag.
 * Each test builds a fresh scene, calls the script methods and steps frames of 0.033 s where
 * timing matters. The engine clock and the flags outlive a test, so the tests must not run in
 * parallel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's clock, the flags and admob_view_chk_bool are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class adven_tests
{
    /// <summary>
    /// Of the 18 trap sets, 13 are expected at y 35 and the other 5 parked at y 5000; sorting by x
    /// makes the check ignore which set took which place.
    /// </summary>
    [Fact]
    public void adven_start_places_13_traps_slides_the_panel_down_and_follows_the_camera()
    {
        adven_scene scene = new adven_scene();
        Assert.False(scene.adven.trap_obj.activeSelf);
        Assert.False(scene.adven.adven_info_text.enabled);

        player_act.adven_bool = true;
        scene.adven.adven_start();
        Assert.True(scene.adven.trap_obj.activeSelf);
        // Range(1, 13) gives 1 to 13, so the expected x values are 2000, 4000, and so on up to
        // 26000.
        Assert.Equal(Enumerable.Range(1, 13).Select(i => i * 2000f), scene.trap_sets.Where(t => t.transform.position.y == 35).Select(t => t.transform.position.x).OrderBy(x => x));
        Assert.Equal(5, scene.trap_sets.Count(t => t.transform.position.y == 5000));

        // With the camera at x 16000, 20 frames are expected to bring the panel from 700 down to
        // 460 and the marker to x 200.
        Camera.main.transform.position = new Vector3(16000, 0, -10);
        adven_scene.frames(20);
        Assert.Equal(460, scene.adven.top_set.transform.localPosition.y);
        Assert.Equal(200, scene.adven.run_icon.transform.localPosition.x);
    }

    /// <summary>
    /// 30 frames (about 0.99 s) leave the notice hidden; it is expected visible from frame 31 at
    /// alpha 1, then 0.8, through frame 130, and hidden at frame 131, so 100 frames in all.
    /// </summary>
    [Fact]
    public void the_notice_blinks_for_50_cycles_after_1_s()
    {
        adven_scene scene = new adven_scene();
        player_act.adven_bool = true;
        scene.adven.adven_start();

        adven_scene.frames(30);
        Assert.False(scene.adven.adven_info_text.enabled);
        adven_scene.frames(1);
        Assert.Equal(1, scene.adven.adven_info_text.color.a);
        adven_scene.frames(1);
        Assert.Equal(0.8f, scene.adven.adven_info_text.color.a);
        adven_scene.frames(98);
        Assert.True(scene.adven.adven_info_text.enabled);
        adven_scene.frames(1);
        Assert.False(scene.adven.adven_info_text.enabled);
    }

    [Fact]
    public void the_notice_and_the_marker_stop_when_the_run_ends()
    {
        adven_scene scene = new adven_scene();
        player_act.adven_bool = true;
        scene.adven.adven_start();
        adven_scene.frames(40);

        // Once the flag is cleared, two frames should hide the notice and bring the marker to 0
        // even though the camera moved to 8000.
        player_act.adven_bool = false;
        Camera.main.transform.position = new Vector3(8000, 0, -10);
        adven_scene.frames(2);
        Assert.False(scene.adven.adven_info_text.enabled);
        Assert.Equal(0, scene.adven.run_icon.transform.localPosition.x);
    }

    [Fact]
    public void adven_end_slides_the_panel_up_and_adven_trap_hide_hides_the_traps()
    {
        adven_scene scene = new adven_scene();
        player_act.adven_bool = true;
        scene.adven.adven_start();
        adven_scene.frames(20);

        player_act.adven_bool = false;
        scene.adven.adven_end();
        scene.adven.adven_trap_hide();
        adven_scene.frames(20);
        Assert.Equal(700, scene.adven.top_set.transform.localPosition.y);
        Assert.False(scene.adven.trap_obj.activeSelf);
    }

    [Fact]
    public void a_named_ground_object_grants_a_jump_in_adventure_mode_and_leaving_it_takes_it_back()
    {
        adven_scene scene = new adven_scene();
        // jump_ready is static and may be left true by an earlier test, so it is cleared first;
        // outside adventure mode even a touch of "stone" gives no jump.
        player_act.adven_bool = false;
        player_act.jump_ready = false;
        scene.touch("OnTriggerEnter2D", "stone");
        Assert.False(player_act.jump_ready);

        player_act.adven_bool = true;
        scene.touch("OnTriggerEnter2D", "stone (Clone)");
        Assert.False(player_act.jump_ready);
        scene.touch("OnTriggerEnter2D", "ground_set_2");
        Assert.True(player_act.jump_ready);
        scene.touch("OnTriggerExit2D", "stone (Clone)");
        Assert.True(player_act.jump_ready);
        scene.touch("OnTriggerExit2D", "ground_set_2");
        Assert.False(player_act.jump_ready);
    }

    [Fact]
    public void the_banner_flag_follows_show_and_hide()
    {
        adven_scene scene = new adven_scene();
        scene.admob.admob_show();
        Assert.True(admob_script.admob_view_chk_bool);
        scene.admob.admob_hide();
        Assert.False(admob_script.admob_view_chk_bool);
    }
}
