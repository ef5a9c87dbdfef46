using UnityEngine;

public class Main : MonoBehaviour {
	
	public GameObject UI_Exit;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Handlers reached by message from the menu buttons.
	/// </summary>
	void StartGame()
	{
		Application.LoadLevel("Play");
	}
	
	void GoTuto()
	{
		Application.LoadLevel("Tutorial");
	}
	
	// Update is called once per frame
	void Update () {
		
		// Back pressed on the menu quits the app; one still held from the last scene doesn't.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
