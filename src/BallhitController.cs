/*
 * Runs on the struck ball and scores the shot when the ball enters a named zone: runs for Six,
 * Four, Three, Two and One, and a catch for Wicket_hand. Each run zone updates the streak counters
 * and achievements on PlayerController and GameManager, and plays a DOTween flip on the zone's
 * first child. Its animator is also switched to "hit" and switched back after one second. The ball
 * destroys itself after 2 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class BallhitController : MonoBehaviour {
	
	
	private GameObject _collider;
	
	/// <summary>
	/// Counts flip tweens for this ball only and starts at 0, which stops the flip chain after a
	/// fixed number of steps.
	/// </summary>
	private int flipCounter;
	private GameObject _flipObject;
	private float _flipTime = 0.07f;
	
	void Start () 
	{
		Destroy(this.gameObject,2);
	}
	
	private void CountDownCompleted()
	{
		// Continues the flip chain. Odd counts scale to 0 and even counts to 0.9. Starting from
		// one call with target 0, the counter goes 1 to 11, with 11 tweens of 0.07 s (about 0.77
		// s). When the callback sees 11 it stops, and the final scale is 0.9.
		if(flipCounter <= 10)
		{
			if(flipCounter % 2 == 0)
			{
				FlipObjectTwice(_flipObject,0.9f);
			}else
			{
				FlipObjectTwice(_flipObject,0.0f);
			}
		}
	}
		
	void OnTriggerEnter2D(Collider2D _col)
	{	
		// Turns off this ball's collider on the first contact, so a single ball scores in at most
		// one zone.
		this.transform.GetComponent<Collider2D>().enabled = false;
		if(_col.transform.name == "Six")
		{	
			FlipObjectTwice(_col.transform.gameObject,0.0f);
			PlayerController._obj.ShowFireWorks();
			// A six breaks the four streak, and a four breaks the six streak. One, two and three
			// break both streaks.
			PlayerController._obj.FOUR_COUNT = 0;
			PlayerController._obj.UpdateScore(6,0);
			SoundManagaer._obj.PlaySixHitSound();
			PlayerController._obj.SIX_COUNT++;
			GameManager._obj.ACH_HattrickSix(PlayerController._obj.SIX_COUNT);
			PlayerController._obj.TOTAL_SIX_COUNT++;
			// Uses == so each 25-total achievement fires once, when the total reaches exactly 25.
			if(PlayerController._obj.TOTAL_SIX_COUNT == 25)GameManager._obj.ACH_25Sixes();
			GameManager._obj._lastBallDot = false;

			PlayerController._obj.FREE_HIT_SIX_COUNT ++;

			// The free-hit message appears on the first six of each cycle. The sixth six resets
			// the counter and the popup flag, sets _freeHitShot and enables the free hit.
			if(!GameManager._obj._freeHitPopUpShown)
			{
				GameManager._obj._freeHitPopUpShown = true;
				PlayerController._obj.ShowFreeHitMsg();
			}

			PlayerController._obj.DisplayCurrentSixes();

			if(PlayerController._obj.FREE_HIT_SIX_COUNT == 6)
			{
				PlayerController._obj.FREE_HIT_SIX_COUNT = 0;
				GameManager._obj._freeHitPopUpShown = false;
				GameManager._obj._freeHitShot = true;
				PlayerController._obj.HideFreeHitMsg();
				PlayerController._obj.EnableFreeHit();
			}

		}else
		if(_col.transform.name == "Four")
		{
			FlipObjectTwice(_col.transform.gameObject,0.0f);
			PlayerController._obj.SIX_COUNT = 0;
			GameManager._obj._lastBallDot = false;
			PlayerController._obj.CancelFreeHit();
			PlayerController._obj.UpdateScore(4,0);
			SoundManagaer._obj.PlaySixHitSound();
			PlayerController._obj.FOUR_COUNT ++;
			GameManager._obj.ACH_HattrickFour(PlayerController._obj.FOUR_COUNT);
			PlayerController._obj.TOTAL_FOUR_COUNT++;
			if(PlayerController._obj.TOTAL_FOUR_COUNT == 25)GameManager._obj.ACH_25Fours();
		}else
		if(_col.transform.name == "Three")
		{
			FlipObjectTwice(_col.transform.gameObject,0.0f);
			PlayerController._obj.FOUR_COUNT = 0;
			PlayerController._obj.SIX_COUNT = 0;
			GameManager._obj._lastBallDot = false;
			PlayerController._obj.CancelFreeHit();
			PlayerController._obj.UpdateScore(3,0);
		}else
		if(_col.transform.name == "Two")
		{
			FlipObjectTwice(_col.transform.gameObject,0.0f);
			PlayerController._obj.FOUR_COUNT = 0;
			PlayerController._obj.SIX_COUNT = 0;
			GameManager._obj._lastBallDot = false;
			PlayerController._obj.CancelFreeHit();
			PlayerController._obj.UpdateScore(2,0);
		}else
		if(_col.transform.name == "One")
		{
			FlipObjectTwice(_col.transform.gameObject,0.0f);
			PlayerController._obj.FOUR_COUNT = 0;
			PlayerController._obj.SIX_COUNT = 0;
			GameManager._obj._lastBallDot = false;
			PlayerController._obj.CancelFreeHit();
			PlayerController._obj.UpdateScore(1,0);
		}else
		if(_col.transform.name == "Wicket_hand")
		{
			// The catching hand takes the ball: caught, handled as BallController handles the stumps.
			PlayerController._obj.ShowCatchOutAnim();
			GameManager._obj._lastBallDot = false;
			// On a free hit, only the score reset, catch stat and CancelFreeHit are skipped; the
			// wicket update below still runs.
			if(!GameManager._obj._freeHitShot)
			{
				PlayerController._obj.TEMP_SCORE = 0;
				GameManager._obj._currentStats.s_catchout ++;
				PlayerController._obj.CancelFreeHit();
			}
			PlayerController._obj.UpdateScore(0,1);
		}
			
		// Wicket_hand is not in this list, so a catch gets no animator change. A Stumps zone gets
		// only this animator change, with no scoring here.
		if(_col.transform.name == "Six" || _col.transform.name == "Four" ||
		   _col.transform.name == "Three" || _col.transform.name == "Two" ||
		   _col.transform.name == "One" || _col.transform.name == "Stumps")
		{
			_collider = _col.gameObject;
			_collider.GetComponent<Animator>().SetBool("normal",false);
			_collider.GetComponent<Animator>().SetBool("hit",true);
			Invoke("BackToNormal",1);
		}
		
	}
	
	private void BackToNormal()
	{
		_collider.GetComponent<Animator>().SetBool("hit",false);
		_collider.GetComponent<Animator>().SetBool("normal",true);
		// If a flip ran, scales the child back to 0.9. By then the counter is above 10, so the
		// callback starts no new flips.
		if(_flipObject)
			_flipObject.transform.GetChild(0).DOScaleX (0.9f, _flipTime).OnComplete (() => CountDownCompleted());
	}	
	
	private void FlipObjectTwice(GameObject _obj,float _XScale)
	{
		NormaliseAllObject();
		
		// Every flip call replaces _flipObject, so BackToNormal and the chain always act on the
		// most recent zone.
		_flipObject = _obj;
		flipCounter++;
		_flipObject.transform.GetChild(0).DOScaleX(_XScale, _flipTime).OnComplete (() => CountDownCompleted());
	}
	
	private void NormaliseAllObject()
	{
	}
	
	
	private void mm()
	{
		CountDownCompleted();
	}
	private void mn()
	{
		CountDownCompleted();
	}
}
