using UnityEngine;

public class Bullet : MonoBehaviour {
	
	private GameObject GameManagerObj;
	
	// Use this for initialization
	void Awake () {
		
		GameManagerObj = GameObject.Find("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		
		// Flies right, toward the monsters, until FireOff turns it off.
		this.transform.Translate(Vector3.right * Time.deltaTime * GameManagerObj.GetComponent<GameManager>().BulletSpeed );
	}
	
	void FireOn()
	{
		this.transform.position = GameManagerObj.GetComponent<GameManager>().FirePos.transform.position;
		GameManager.Fired_ = true;
	}
	
	void FireOff()
	{
		GameManager.Fired_ = false;
		this.gameObject.SetActive(false);
	}
}
