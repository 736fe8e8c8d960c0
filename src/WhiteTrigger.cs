using UnityEngine;

public class WhiteTrigger : MonoBehaviour {


	public GameObject car;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		// This checks this object's own tag, so any collider entering a WhiteDetector logs.
		if(gameObject.transform.tag == "WhiteDetector"){Debug.Log ("hit");}
	}
}
