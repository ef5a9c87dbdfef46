/*
 * Steps through four tutorial lessons, one per value of step from 0 to 3, wrapping back to 0 after
 * the last. Fire plays the player's throw animation, or the gun one on step 2, and launches that
 * step's bullet. Next hides the current monster and help and moves the click marker onto the next
 * button.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	
	public GameObject[] Mons,Bullet,Btns,Helps;
	public GameObject ClickObj,PC;

	
	private int step;
	private Animation ani;
	
	// Use this for initialization
	void Start () {
		ani = PC.GetComponent<Animation>();
		step = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Main");
		}
	}
	
	void Exit()
	{
		Application.LoadLevel("Main");
	}
	
	void Fire()
	{
		if(step !=2)
		{
			ani.Stop();
			ani.Play("throw");
		}
		else
		{
			ani.Stop();
			ani.Play("gun");
		}
		
		Bullet[step].transform.localPosition = Vector3.zero;
		Bullet[step].SetActive(true);
	}
	void Next()
	{
		Mons[step].SetActive(false);
		Helps[step].SetActive(false);
		ClickObj.GetComponent<Animation>().Stop();
		ClickObj.GetComponent<Animation>().Play("idle");
		ani.Stop();
		ani.Play("idle");
		
		
		// Index 3 is the last step, so Mons, Helps, Btns and Bullet each need four entries.
		if(step != 3)
		{
			Bullet[step].SetActive(false);
			step++;
		}
		else
		{
			Bullet[step].SetActive(false);
			step = 0;
			
			
		}
		
		Helps[step].SetActive(true);
		ClickObj.transform.parent = Btns[step].transform;
		ClickObj.transform.localPosition = Vector3.zero;
		
		
		Mons[step].transform.localPosition = Vector3.zero;
		Mons[step].SetActive(true);
	}
	
	void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag == "Mon")
		{
			ClickObj.GetComponent<Animation>().Play("Click");
		}
	}
}
