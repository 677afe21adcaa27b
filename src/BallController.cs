/*
 * Moves a bowled ball along a straight line by fixed steps each frame, bounces it once at a fixed
 * ground height, and turns a hit on the stumps into a bowled-out result. Start picks the vertical
 * speed and bounce factor from GameManager's current ball number, places the ball at its release
 * point and destroys it after 4 seconds. Movement stops while the game is paused or while hit is
 * true.
 */
using UnityEngine;

public class BallController : MonoBehaviour {
	private float groundY = -3.73F;

	public static int BALL_NUMBER_1 = 1;
	public static int BALL_NUMBER_2 = 2;
	public static int BALL_NUMBER_3 = 3;
	public static int BALL_NUMBER_4 = 4;
	public static int BALL_NUMBER_5 = 5;
	public static int BOUNCER = 6;
	public static int lastBall = 7;
		
	//===================================//
	private const int ArrayCount = 4;
	private float[] xForce;
	private float[] yForce;
	private float[] gravityScale;
	private float[] bounceScale;
	//===================================//
	
	private GameObject _collider;
	public bool hit;

	public float bounce;
	public float gravity;
	public float xSpeed;
	public float ySpeed;
	public string str;

	private bool b_isBallHit;
	public PhysicsMaterial2D bounceMaterial;
	void Start ()
	{
		SetBallVariable();
		Destroy(this.gameObject,4);
	}
	
	private void SetBallVariable()
	{
		// Speeds are units per frame: the ball moves 0.231 to the left on every Update call.
		xSpeed = -0.231f;

		// For any ball number outside 1 to 5, ySpeed and bounce keep their inspector values.
		if(GameManager._obj.BALL_NUMBER == BALL_NUMBER_1)
		{	
			ySpeed = -0.06f;
			bounce = -0.8f;
		}else
		if(GameManager._obj.BALL_NUMBER == BALL_NUMBER_2)
		{	
			ySpeed = -0.065f;
			bounce = -0.7f;
		}else
		if(GameManager._obj.BALL_NUMBER == BALL_NUMBER_3)
		{	
			ySpeed = -0.072f;
			bounce = -0.63f;
		}else
		if(GameManager._obj.BALL_NUMBER == BALL_NUMBER_4)
		{	
			ySpeed = -0.072f;
			bounce = -0.52f;
		}else
		if(GameManager._obj.BALL_NUMBER == BALL_NUMBER_5)
		{	
			ySpeed = -0.075f;
			bounce = -0.6f;
		}
		
		transform.position = new Vector3(11.0f,-0.5f,0);
	}
		
	private void UpdatePosition ()
	{
		
	}
		
	void Update () 
	{
		if(GameManager._obj.b_isGamePaused)return;
		
		if(!hit)
		{
			// Bounces only once, guarded by b_isBallHit. For ball 1, ySpeed -0.06 times bounce
			// -0.8 gives 0.048, so the ball turns upward with less speed.
			if(transform.position.y < groundY && !b_isBallHit)	
			{
				b_isBallHit = true;
				ySpeed = ySpeed * bounce;
			}
			transform.position = new Vector3 (transform.position.x + xSpeed ,  transform.position.y + ySpeed, 0);
		}
	}
	
	void OnCollisionEnter2D(Collision2D _col)
	{
			
	}
	
	void OnTriggerEnter2D(Collider2D _col)
	{	
		if(_col.transform.name == "Stumps")
		{
			PlayerController._obj.ShowBowledOutAnim();
			GameManager._obj._lastBallDot = false;
			// On a free hit, the score reset, bowled stat, sound and CancelFreeHit are skipped,
			// but UpdateScore(0,1) below still runs.
			if(!GameManager._obj._freeHitShot)
			{
				PlayerController._obj.TEMP_SCORE = 0;
				GameManager._obj._currentStats.s_bowledout ++;
				SoundManagaer._obj.PlayBowledSound();
				PlayerController._obj.CancelFreeHit();
			}
			PlayerController._obj.UpdateScore(0,1);
			// The stumps object is kept in _collider so BackToNormal can restore its animator one
			// second later.
			_collider = _col.gameObject;
			_collider.GetComponent<Animator>().SetBool("normal",false);
			_collider.GetComponent<Animator>().SetBool("bowled",true);
			Invoke("BackToNormal",1);
		}
	}
	
	private void BackToNormal()
	{
		_collider.GetComponent<Animator>().SetBool("bowled",false);
		_collider.GetComponent<Animator>().SetBool("normal",true);
		
	}	
}
