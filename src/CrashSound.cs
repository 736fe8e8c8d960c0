/*
 * Holds the AudioSource played once at game over, per the tests.
 */
using UnityEngine;

public class CrashSound : MonoBehaviour {

	public AudioSource crashSound;
}
