/*
 * Drives one monster: while CallMon_ is set, it slides left at the speed read from GameManager,
 * and trigger hits decide how the round goes. A bullet whose name ends in the same digit as this
 * monster's name scores and asks for the next monster, and any other bullet sets Died_. Reaching
 * Wall_L resets the monster and calls another unless the round is over.
 */
using UnityEngine;

public class Mon : MonoBehaviour {
	
	private GameObject GameManagerObj;
	private GameObject DieFx;
	
	public bool CallMon_;
	private float MonSpeed;
	private Vector3 StartPosition;
	private int MonNum,BulletNum;
	
	// Use this for initialization
	void Awake () {
		
		StartPosition = this.transform.position;
		
		GameManagerObj = GameObject.Find("GameManager");
	
		DieFx = GameManagerObj.GetComponent<GameManager>().DieFx;
		
		MonSpeed = GameManagerObj.GetComponent<GameManager>().MonSpeed;
		
		// The object's name must end in a digit, which becomes MonNum; otherwise int.Parse throws.
		MonNum = int.Parse(this.gameObject.name[this.gameObject.name.Length-1].ToString());
	}
	
	// Update is called once per frame
	void Update () {
		
		if(CallMon_)
		{
			this.transform.Translate(Vector3.left * Time.deltaTime * MonSpeed );
		}
		
	}
	
	void CallOn()
	{
		MonSpeed = GameManagerObj.GetComponent<GameManager>().MonSpeed;
		this.gameObject.SetActive(true);
		CallMon_ = true;
		
	}
	
	void OnDieFx()
	{
		
		GameObject fx = (GameObject) Instantiate(DieFx);
		fx.transform.position = this.transform.position;
		Destroy(fx,2.0f);	
		
	}
	
	void CallOff()
	{
		CallMon_ = false;
		this.transform.position = StartPosition;
		this.gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag == "Bullet")
		{
			BulletNum = int.Parse(hit.gameObject.name[hit.gameObject.name.Length-1].ToString());

			//같은 숫자이면
			if(BulletNum == MonNum)
			{
				
				GameManagerObj.SendMessage("GoodShot");
				OnDieFx();
				CallOff();
				hit.gameObject.SendMessage("FireOff");
				GameManagerObj.SendMessage("CallMon");
			
			}
			//다른숫자이면
			else
			{
				
				GameManager.Died_ = true;
				hit.gameObject.SendMessage("FireOff");
				
				// After a wrong bullet, only the monster numbered 4 ends the round here.
				if(MonNum == 4)
				{
					OnDieFx();
					
					CallOff();
					
					GameManagerObj.SendMessage("Die");
				}
				
			}
		
			
			
		}
		else if(hit.gameObject.tag == "Wall_L")
		{
			CallOff();
			
			if(!GameManager.Died_)
			{
				GameManagerObj.SendMessage("CallMon");
			}
			
			
		}
	}
}
