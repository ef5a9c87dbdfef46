/*
 * Runs each round of the play scene. Start_ resets the score and monster speed and calls one
 * monster; Fire1 to Fire3 launch the matching bullet; Mon and PC report back by SendMessage
 * through GoodShot, CallMon and Die. Died_ and Fired_ are static, so monsters and the player can
 * set Died_ without a reference to this component. Die saves the best score to PlayerPrefs, and
 * the ResultCall coroutine brings back the menu buttons a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	
	public GameObject[] Mons;
	public GameObject[] Bullets;
	public GameObject PC,FirePos;
	public GameObject ScoreLabel,BestScoreLabel;
	public GameObject DieFx;
	
	public string LeaderboardID;
	public float BulletSpeed,MonSpeed,MaxMonSpeed;
	public GameObject BtnStart,BtnEasy,BtnHard;
	public GameObject[] BtnShoot;
	public bool Hard_;
	
	private int Score,BestScore;
	public static bool Fired_,Died_;
	/// <summary>
	/// Holds the inspector value of MonSpeed taken in Start, so that Start_ can undo the speed-up
	/// gained in the previous round.
	/// </summary>
	private float BasicMonSpeed;
	private Animation PC_ani;
	
	
	// Use this for initialization
	void Start () {	

		Hard_ = false;
		
		BestScore = PlayerPrefs.GetInt("BestScore");	
		BestScoreLabel.GetComponent<UILabel>().text = BestScore.ToString();
		
		BasicMonSpeed = MonSpeed;	
	
		PC_ani = PC.transform.GetComponent<Animation>();
		
		//구글+ 자동 로긴.
		// With no network, clear FirstSign so the silent sign-in below is skipped this launch.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			PlayerPrefs.SetInt("FirstSign",0);
		}
		
		// SendScore sets FirstSign to 1 only after a successful sign-in, so silent sign-in runs
		// only on later launches.
		IsSigned = PlayGameServices.isSignedIn();
		if((PlayerPrefs.GetInt("FirstSign") == 1)&!IsSigned)
		{
			PlayGameServices.attemptSilentAuthentication();
		}
	}
	
	void Update()
	{
		// Escape leaves the play scene only while BtnStart is shown, which is between rounds.
		if(Input.GetKey(KeyCode.Escape)&&BtnStart.activeSelf)
		{
			Application.LoadLevel("Main");
		}
	}
	
	void CallMon()
	{
		// Integer Random.Range excludes its upper bound, so index is 0 to 3 and Mons needs at
		// least four entries.
		int index = Random.Range(0,4);
		Mons[index].SetActive(true);
		Mons[index].SendMessage("CallOn");
	}
	
	ArrayList list;
	/// <summary>
	/// Shuffles the three shoot buttons over x = -130, 0 and 130: each pass takes a random
	/// remaining button number and puts that button in the next slot. Example: targets 2, 0, 0
	/// place button 3 at -130, button 1 at 0 and button 2 at 130.
	/// </summary>
	void btn_reset()
	{
		
		list = new ArrayList(new int[] {1,2,3});
		
		for (int i = 0;  i < 3; i++) 
		{
			int target = Random.Range(0, 3-i);
			BtnShoot[((int) list[target])-1].transform.localPosition = new Vector3((i-1)*130,0,0);
			
			list.RemoveAt(target);
		}
	
	}
	
	void Exit()
	{
		Application.LoadLevel("Main");
	}
	
	int callmon;
	void Die()
	{
		if(AdmobScript.bannerView != null)
		{
			AdmobScript.bannerView.Show();
		}
		if(BestScore < Score)
		{
			PlayerPrefs.SetInt("BestScore",Score);
			BestScore = Score;
		}
		BestScoreLabel.GetComponent<UILabel>().text = BestScore.ToString();
		
		ResultCall();
		StartCoroutine("ResultCall");
	}
	
	private bool IsSigned;
	void ShowRanking()
	{
		IsSigned = PlayGameServices.isSignedIn();
		
		if(IsSigned)
		{
			PlayGameServices.submitScore(LeaderboardID,BestScore);
			PlayGameServices.showLeaderboard(LeaderboardID,GPGLeaderboardTimeScope.AllTime);
		}
		else
		{
			// When not signed in, authenticate starts the sign-in, and SendScore submits the score
			// and opens the leaderboard one second later.
			PlayGameServices.authenticate();
			StartCoroutine("SendScore");
			
		}
	}
	
	IEnumerator SendScore()
	{
		yield return new WaitForSeconds(1.0f);
		PlayGameServices.submitScore(LeaderboardID,BestScore);
		PlayGameServices.showLeaderboard(LeaderboardID,GPGLeaderboardTimeScope.AllTime);
		
		IsSigned = PlayGameServices.isSignedIn();
		if(IsSigned)
		{
			PlayerPrefs.SetInt("FirstSign",1);
		}
	}
	
	IEnumerator ResultCall()
	{
		yield return new WaitForSeconds(1.0f);
		BtnEasy.SetActive(true);
		BtnHard.SetActive(true);
		BtnStart.SetActive(true);
		
		for (int i = 0;  i < 3; i++) 
		{
			// Puts the shoot buttons back in their fixed order, undoing any hard-mode shuffle.
			BtnShoot[i].transform.localPosition = new Vector3((i-1)*130,0,0);
		}
		
	}
	
	void Start_()
	{
		BtnEasy.SetActive(false);
		BtnHard.SetActive(false);
		
		Died_ = false;
		Fired_ = false;
		Score = 0;
		ScoreLabel.GetComponent<UILabel>().text = Score.ToString();
		MonSpeed = BasicMonSpeed;
		if(AdmobScript.bannerView != null)
		{
			AdmobScript.bannerView.Hide();
		}
		PC.SetActive(true);
		BtnStart.SetActive(false);	
		CallMon();
	}
	
	void GoodShot()
	{
		
		Score++;
		ScoreLabel.GetComponent<UILabel>().text = Score.ToString();
		if(!Hard_)
		{
			// Easy mode adds 0.02 per hit until MonSpeed reaches MaxMonSpeed. Mon reads the value
			// only in CallOn, so the new speed shows on the next monster.
			if(MonSpeed < MaxMonSpeed)
			{
				MonSpeed += 0.02f;
			}
		}
		
		if(Hard_)
		{
			btn_reset();
		}
		
	}
	
	void Fire1()
	{
		
		// A shot is refused while Fired_ or Died_ is set; Start_ clears both at the start of each
		// round.
		if((!Fired_)&(!Died_))
		{
			PC_ani.Stop();
			PC_ani.Play("throw");
			Bullets[0].SetActive(true);
			Bullets[0].SendMessage("FireOn");
		}
		
	}
	
	void Fire2()
	{
		
		if((!Fired_)&(!Died_))
		{
			PC_ani.Stop();
			PC_ani.Play("throw");
			Bullets[1].SetActive(true);
			Bullets[1].SendMessage("FireOn");
		}
		
	}
	
	void Fire3()
	{
		if((!Fired_)&(!Died_))
		{
			PC_ani.Stop();
			PC_ani.Play("gun");
			Bullets[2].SetActive(true);
			Bullets[2].SendMessage("FireOn");
		}
	}
	
	void Easy()
	{
		Hard_ = false;
		// The chosen difficulty button is drawn at half scale with BackOn shown, and the other
		// shrinks to 0.3 with BackOff.
		BtnEasy.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		BtnEasy.transform.FindChild("BackOff").gameObject.SetActive(false);
		BtnEasy.transform.FindChild("BackOn").gameObject.SetActive(true);
		
		BtnHard.transform.localScale = new Vector3(0.3f, 0.3f, 1);
		BtnHard.transform.FindChild("BackOff").gameObject.SetActive(true);
		BtnHard.transform.FindChild("BackOn").gameObject.SetActive(false);
	}
	
	void Hard()
	{
		Hard_ = true;
		BtnHard.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		BtnHard.transform.FindChild("BackOff").gameObject.SetActive(false);
		BtnHard.transform.FindChild("BackOn").gameObject.SetActive(true);
		
		BtnEasy.transform.localScale = new Vector3(0.3f, 0.3f, 1);
		BtnEasy.transform.FindChild("BackOff").gameObject.SetActive(true);
		BtnEasy.transform.FindChild("BackOn").gameObject.SetActive(false);
	}
	
}
