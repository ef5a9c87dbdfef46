using UnityEngine;

public class TutorialClick : MonoBehaviour {
	
	private GameObject Tutorial;
	// Use this for initialization
	void Start () {
		Tutorial = GameObject.Find("Tutorial");
	}
	
	/// <summary>
	/// Hands the tap to the Tutorial object, which fires the current step's bullet.
	/// </summary>
	void Click()
	{
		Tutorial.SendMessage("Fire");
	}
	
	
	// Update is called once per frame
	void Update () {
	
		
		
		
	}
}
