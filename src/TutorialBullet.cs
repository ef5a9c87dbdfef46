using UnityEngine;

public class TutorialBullet : MonoBehaviour {
	// Use this for initialization	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Moves up 10 units a second, whatever the frame rate.
		this.transform.Translate(Vector3.up * Time.deltaTime * 10f );
		
	}
	

}
