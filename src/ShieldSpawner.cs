/*
 * Drops a Shield prefab at a random x on this object's row once per 20-second window after level
 * load. Frames where a collider on the lines layer lies within Radius of this object are skipped.
 */
using System;
using UnityEngine;

public class ShieldSpawner : MonoBehaviour {

	public LayerMask lines;
	public GameObject Shield;
	private float time_Min = 20f;
	private float time_Max = 25f;
	private float Radius = 3f;
	private bool OnlyOneShield = true;
	private float time;
	private bool Collisionchecker;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		time = Time.time;
		Collisionchecker = Physics2D.OverlapCircle (transform.position, Radius, lines);
		if (Time.timeSinceLevelLoad > time_Min && Time.timeSinceLevelLoad < time_Max && Physics2D.OverlapCircle (transform.position, Radius, lines) == false && OnlyOneShield == true) {
			float randomX = UnityEngine.Random.Range (-4.12f, 0.87f);
			Vector3 spawnShield = new Vector3 (randomX, transform.position.y, transform.position.z);
			Instantiate (Shield, spawnShield, transform.rotation);
			OnlyOneShield = false;
			
			// Moving the window past the current time stops repeat spawns: 20–25 s becomes 40–45
			// s. It moves only after a spawn.
			time_Min += 20f;
			time_Max += 20f;
		}

		OnlyOneShield = true;
	}
}
