/*
 * Moves a tutorial monster left at 3 units per second. It goes back to its local origin when it
 * reaches Wall_L, or when a bullet hits it, which also plays a two-second effect and hides the
 * bullet.
 */
using UnityEngine;

public class TutorialMon : MonoBehaviour {
	
	public GameObject DieFx;
	
	
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
		this.transform.Translate(Vector3.left * Time.deltaTime * 3 );
	}
	
	void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag == "Bullet")
		{
			OnDieFx();
			hit.gameObject.SetActive(false);
			
			
			this.transform.localPosition = Vector3.zero;
			
			
		}
		else if(hit.gameObject.tag == "Wall_L")
		{
			this.transform.localPosition = Vector3.zero;
		}
	}
	
	void OnDieFx()
	{
		
		GameObject fx = (GameObject) Instantiate(DieFx);
		fx.transform.position = this.transform.position;
		Destroy(fx,2.0f);	
		
	}
	
	
}
