using UnityEngine;

public class adven_ground_chk : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col)
    { // 플레이어와 충돌체크
        // Ground contact only changes jump_ready while player_act.adven_bool is true; otherwise
        // these triggers are ignored.
        if (player_act.adven_bool)
        {
            // Colliders are matched by exact GameObject name, so a renamed ground object no longer
            // enables jumping.
            if (col.gameObject.name == "ground_set_1" || col.gameObject.name == "ground_set_2" || col.gameObject.name == "stone")
            {
                player_act.jump_ready = true;
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (player_act.adven_bool)
        {
            if (col.gameObject.name == "ground_set_1" || col.gameObject.name == "ground_set_2" || col.gameObject.name == "stone")
            {
                // Leaving any one listed object clears jump_ready, even if another listed object
                // is still overlapping.
                player_act.jump_ready = false;
            }
        }
    }
}
