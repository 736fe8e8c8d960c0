using UnityEngine;

public class MenuHighScore : MonoBehaviour {

	// The mode picked in the menu: 0 normal, 1 colour.
	public static int Mode;
}
