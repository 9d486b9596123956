/*
 * Holds two static flags that the example and the tests set and read directly.
 */
using UnityEngine;

public class player_act : MonoBehaviour {

	public static bool adven_bool;
	public static bool jump_ready;

}
