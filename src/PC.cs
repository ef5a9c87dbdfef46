using UnityEngine;

public class PC : MonoBehaviour {

	private GameObject GameManagerObj;
	// Use this for initialization
	void Start () {
	
		GameManagerObj = GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A monster touching the player ends the round; the PC hides itself until Start_ turns it back
	/// on.
	/// </summary>
	void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag == "Mon")
		{
			GameManager.Died_ = true;
			this.gameObject.SetActive(false);
			GameManagerObj.SendMessage("Die");
		}
	}
}
