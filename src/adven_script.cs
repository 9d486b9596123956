/*
 * Runs one adventure round in Unity: it slides a top panel in, shows the trap container, lays out
 * a random set of traps, moves a run icon with the camera and blinks an info text. adven_start
 * resets the icon, starts three coroutines that run side by side, then places the traps in the
 * same frame. The coroutines share the wait_0033 delay made in Start, and the icon and text loops
 * stop once player_act.adven_bool is false. adven_end and adven_trap_hide are separate calls for
 * sliding the panel back up and hiding the traps.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class adven_script : MonoBehaviour
{
    public GameObject trap_obj, run_icon;
    public Text adven_info_text;
    public GameObject top_set;
    /// <summary>
    /// Made once in Start and reused by every coroutine, giving a tick of about 0.033 seconds.
    /// </summary>
    WaitForSeconds wait_0033;
    /// <summary>
    /// Each set is tied to one letter of trap_total_string in order, so set 1 is "a" and set 18 is
    /// "r".
    /// </summary>
    public GameObject trap_set_1_obj,
    trap_set_2_obj,
    trap_set_3_obj,
    trap_set_4_obj,
    trap_set_5_obj,
    trap_set_6_obj,
    trap_set_7_obj,
    trap_set_8_obj,
    trap_set_9_obj,
    trap_set_10_obj,
    trap_set_11_obj,
    trap_set_12_obj,
    trap_set_13_obj,
    trap_set_14_obj,
    trap_set_15_obj,
    trap_set_16_obj,
    trap_set_17_obj,
    trap_set_18_obj;

    /// <summary>
    /// trap_total_string holds the letters of the sets not yet placed in the current layout.
    /// </summary>
    string trap_total_string, select_trap;
    int select_trap_int;
    /// <summary>
    /// Counts finished bright-then-dim blink cycles of the info text.
    /// </summary>
    int ani_count;

    // Use this for initialization
    void Start()
    {
        // The trap container and info text stay hidden until a round starts.
        trap_obj.SetActive(false);
        adven_info_text.enabled = false;
        wait_0033 = new WaitForSeconds(0.033f);
    }

    public void adven_start()
    {
        // Only x is reset, to -180; run_icon_corou overwrites x on each tick while the round
        // lasts.
        run_icon.transform.localPosition = new Vector3(-180, run_icon.transform.localPosition.y, run_icon.transform.localPosition.z);

        trap_obj.SetActive(true);

        StartCoroutine(top_set_down());
        StartCoroutine(run_icon_corou());
        StartCoroutine(adven_info_corou());

        // Placement runs in the same frame, after the coroutines have started.
        trap_random_show();
    }

    void trap_random_show()
    {
        // The pool is refilled on every call, so each round draws from all 18 sets again.
        trap_total_string = "abcdefghijklmnopqr";

        // Every set is first moved to world y 5000, so sets not drawn this round stay off the y 35
        // row that drawn sets use.
        trap_set_1_obj.transform.position = new Vector3(trap_set_1_obj.transform.position.x, 5000, trap_set_1_obj.transform.position.z);
        trap_set_2_obj.transform.position = new Vector3(trap_set_2_obj.transform.position.x, 5000, trap_set_2_obj.transform.position.z);
        trap_set_3_obj.transform.position = new Vector3(trap_set_3_obj.transform.position.x, 5000, trap_set_3_obj.transform.position.z);
        trap_set_4_obj.transform.position = new Vector3(trap_set_4_obj.transform.position.x, 5000, trap_set_4_obj.transform.position.z);
        trap_set_5_obj.transform.position = new Vector3(trap_set_5_obj.transform.position.x, 5000, trap_set_5_obj.transform.position.z);
        trap_set_6_obj.transform.position = new Vector3(trap_set_6_obj.transform.position.x, 5000, trap_set_6_obj.transform.position.z);
        trap_set_7_obj.transform.position = new Vector3(trap_set_7_obj.transform.position.x, 5000, trap_set_7_obj.transform.position.z);
        trap_set_8_obj.transform.position = new Vector3(trap_set_8_obj.transform.position.x, 5000, trap_set_8_obj.transform.position.z);
        trap_set_9_obj.transform.position = new Vector3(trap_set_9_obj.transform.position.x, 5000, trap_set_9_obj.transform.position.z);
        trap_set_10_obj.transform.position = new Vector3(trap_set_10_obj.transform.position.x, 5000, trap_set_10_obj.transform.position.z);
        trap_set_11_obj.transform.position = new Vector3(trap_set_11_obj.transform.position.x, 5000, trap_set_11_obj.transform.position.z);
        trap_set_12_obj.transform.position = new Vector3(trap_set_12_obj.transform.position.x, 5000, trap_set_12_obj.transform.position.z);
        trap_set_13_obj.transform.position = new Vector3(trap_set_13_obj.transform.position.x, 5000, trap_set_13_obj.transform.position.z);
        trap_set_14_obj.transform.position = new Vector3(trap_set_14_obj.transform.position.x, 5000, trap_set_14_obj.transform.position.z);
        trap_set_15_obj.transform.position = new Vector3(trap_set_15_obj.transform.position.x, 5000, trap_set_15_obj.transform.position.z);
        trap_set_16_obj.transform.position = new Vector3(trap_set_16_obj.transform.position.x, 5000, trap_set_16_obj.transform.position.z);
        trap_set_17_obj.transform.position = new Vector3(trap_set_17_obj.transform.position.x, 5000, trap_set_17_obj.transform.position.z);
        trap_set_18_obj.transform.position = new Vector3(trap_set_18_obj.transform.position.x, 5000, trap_set_18_obj.transform.position.z);

        // Thirteen slots are filled, at world x 2000 through 26000 in steps of 2000.
        for (int i = 1; i <= 13; i++)
        {
            // Range with int arguments excludes the upper bound, so the index is always inside the
            // pool, which shrinks from 18 letters to 6 on the last pass.
            int select_trap_int = UnityEngine.Random.Range(0, trap_total_string.Length);
            select_trap = trap_total_string.Substring(select_trap_int, 1);

            // Slot i puts the drawn set at x = i * 2000, y 35; for example, slot 3 gives x 6000.
            if (select_trap == "a") trap_set_1_obj.transform.position = new Vector3(i * 2000, 35, trap_set_1_obj.transform.position.z);
            if (select_trap == "b") trap_set_2_obj.transform.position = new Vector3(i * 2000, 35, trap_set_2_obj.transform.position.z);
            if (select_trap == "c") trap_set_3_obj.transform.position = new Vector3(i * 2000, 35, trap_set_3_obj.transform.position.z);
            if (select_trap == "d") trap_set_4_obj.transform.position = new Vector3(i * 2000, 35, trap_set_4_obj.transform.position.z);
            if (select_trap == "e") trap_set_5_obj.transform.position = new Vector3(i * 2000, 35, trap_set_5_obj.transform.position.z);
            if (select_trap == "f") trap_set_6_obj.transform.position = new Vector3(i * 2000, 35, trap_set_6_obj.transform.position.z);
            if (select_trap == "g") trap_set_7_obj.transform.position = new Vector3(i * 2000, 35, trap_set_7_obj.transform.position.z);
            if (select_trap == "h") trap_set_8_obj.transform.position = new Vector3(i * 2000, 35, trap_set_8_obj.transform.position.z);
            if (select_trap == "i") trap_set_9_obj.transform.position = new Vector3(i * 2000, 35, trap_set_9_obj.transform.position.z);
            if (select_trap == "j") trap_set_10_obj.transform.position = new Vector3(i * 2000, 35, trap_set_10_obj.transform.position.z);
            if (select_trap == "k") trap_set_11_obj.transform.position = new Vector3(i * 2000, 35, trap_set_11_obj.transform.position.z);
            if (select_trap == "l") trap_set_12_obj.transform.position = new Vector3(i * 2000, 35, trap_set_12_obj.transform.position.z);
            if (select_trap == "m") trap_set_13_obj.transform.position = new Vector3(i * 2000, 35, trap_set_13_obj.transform.position.z);
            if (select_trap == "n") trap_set_14_obj.transform.position = new Vector3(i * 2000, 35, trap_set_14_obj.transform.position.z);
            if (select_trap == "o") trap_set_15_obj.transform.position = new Vector3(i * 2000, 35, trap_set_15_obj.transform.position.z);
            if (select_trap == "p") trap_set_16_obj.transform.position = new Vector3(i * 2000, 35, trap_set_16_obj.transform.position.z);
            if (select_trap == "q") trap_set_17_obj.transform.position = new Vector3(i * 2000, 35, trap_set_17_obj.transform.position.z);
            if (select_trap == "r") trap_set_18_obj.transform.position = new Vector3(i * 2000, 35, trap_set_18_obj.transform.position.z);

            // Each letter occurs once, so this removes exactly the drawn one and no set can be
            // placed twice; drawing "c" first leaves 17 letters.
            trap_total_string = trap_total_string.Replace(select_trap, string.Empty);
        }
    }

    /// <summary>
    /// Only starts the upward slide; the traps stay shown until adven_trap_hide is called.
    /// </summary>
    public void adven_end()
    {
        StartCoroutine(top_set_up());
    }

    public void adven_trap_hide()
    {
        trap_obj.SetActive(false);
    }

    IEnumerator top_set_down()
    {
        while (true)
        {
            // The test reads local y, but each step lowers world y by 15; the loop ends on the
            // first tick where local y is 460 or less.
            if (top_set.transform.localPosition.y > 460) top_set.transform.position = new Vector3(top_set.transform.position.x, top_set.transform.position.y - 15, top_set.transform.position.z);
            else break;

            yield return wait_0033;
        }
    }

    IEnumerator top_set_up()
    {
        while (true)
        {
            // Mirrors top_set_down: raises world y by 15 per tick until local y reaches 700 or
            // more.
            if (top_set.transform.localPosition.y < 700) top_set.transform.position = new Vector3(top_set.transform.position.x, top_set.transform.position.y + 15, top_set.transform.position.z);
            else break;

            yield return wait_0033;
        }
    }

    IEnumerator run_icon_corou()
    {
        while (true)
        {
            // Maps camera x to icon x at a 0.0125 scale; for example, a camera at x 8000 puts the
            // icon at local x 100.
            if (player_act.adven_bool) run_icon.transform.localPosition = new Vector3(Camera.main.transform.position.x * 0.0125f, run_icon.transform.localPosition.y, run_icon.transform.localPosition.z);
            else break;

            yield return wait_0033;
        }
    }

    IEnumerator adven_info_corou()
    {
        ani_count = 0;

        // The text stays hidden for the first second of the round.
        yield return new WaitForSeconds(1f);

        adven_info_text.enabled = true;

        while (true)
        {
            // Each cycle shows full alpha for one tick and 0.8 alpha for the next, about 0.066
            // seconds in all; after 50 cycles, roughly 3.3 seconds, or as soon as adven_bool turns
            // false, the text is hidden and the loop ends.
            if (ani_count < 50 && player_act.adven_bool) adven_info_text.color = new Color(1, 1, 1, 1);
            else
            {
                adven_info_text.enabled = false;
                break;
            }

            yield return wait_0033;
            adven_info_text.color = new Color(1, 1, 1, 0.8f);

            yield return wait_0033;
            // The count rises only after both ticks, so a cycle counts once it has fully played.
            ani_count += 1;
        }
    }
}
