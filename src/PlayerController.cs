/*
 * Runs one batting innings. Awake resets the per-innings stats on GameManager and sets up the
 * scene, and Start runs a flip countdown that ends in LetsStart, which calls ThrowBall every 3.5
 * s. Each throw spawns a bowled ball; Update turns one tap per delivery into a Six, Three or Two
 * grade from the ball's x position, plays the swing, and calls HitBall to launch a batted ball.
 * UpdateScore handles scoring and wickets, free-hit state, the per-mode best score in PlayerPrefs
 * and the path to the save-me screen or GameOverScene. Much of the sequencing uses Invoke,
 * InvokeRepeating and CancelInvoke by method name, so renaming those methods breaks it without a
 * compile error.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using DG.Tweening;

/// <summary>
/// Game state is shared through the GameManager._obj, ThirdParties.i and SoundManagaer._obj
/// singletons. Pausing is signalled by GameManager.b_isGamePaused and by Time.timeScale.
/// </summary>
public class PlayerController : MonoBehaviour
{
    #region Declaration
    /// <summary>
    /// Static reference to this instance, assigned in Awake after the scene lookups. The free-hit
    /// methods below also reach their own fields through it.
    /// </summary>
    public static PlayerController _obj;
    bool b_GameResumed = true;
    bool b_CanPlayShot = true;
    Animator animator;
    public Text wicket_text;
    /// <summary>
    /// Vertical launch forces for a batted ball, one table per hit grade. HitBall picks one entry
    /// at random and pairs it with a fixed horizontal force of 1000, so a Six always rises at least
    /// 480 while a Two can go out flat at 0.
    /// </summary>
    int[] sixHitYForce = {480, 520, 560, 600, 640,680, 720,760};
    int[] ThreeHitYForce = {300, 340, 380, 420};
    int[] TwoHitYForce = { 0, 40, 80, 120, 160, 200,240,270};
    /// <summary>
    /// Set on each graded tap in Update. HitBall treats any value other than "Six" or "Three" as a
    /// Two.
    /// </summary>
    string BallHitType = string.Empty;
    /// <summary>
    /// Per-frame step, in degrees, for the catching hand's sweep in Update. It is not scaled by
    /// deltaTime, so the sweep speed follows the frame rate.
    /// </summary>
    float RotationSpeed = 0.15f;
    float X_Speed = 0.005f;
    float Y_Speed = 0.05f;
    /// <summary>
    /// value tracks the sweep and is bounced between minValue and maxValue. Starting at value 0 and
    /// direction -1, the first frame gives -0.15, which is below 0 and flips direction to +1. The
    /// value then climbs about 148 frames to 22.05 and flips again, so one half-sweep takes about
    /// 148 frames.
    /// </summary>
    float maxValue = 22f;
    int direction = -1;
        
    public GameObject[] saveMeButtons;
    public GameObject SaveMeScreen;
    public Camera _cam;
    public GameObject ScoreBoard;
    public GameObject[] ballObject_Bowl;
    GameObject ballInstance_Bowl;
    public GameObject ballObject_Bat;
    GameObject gameBg;
    public GameObject scoreText,ballsText,bestScoreText,wicketsLeftText,HighScore_popup,pauseScreen,SoundHandler,RunsText,tapToplay;
    public GameObject[] Fireworks;
    GameObject fireworksContaner;
    /// <summary>
    /// b_ShotPlayed is true from a graded tap until HitBall runs. b_isPopUp blocks Update and
    /// ThrowBall while the high-score pop-up is shown. b_isHighScoreshowed lets that pop-up open
    /// only once per innings.
    /// </summary>
    bool b_GamePause,b_ShotPlayed,b_IsGameOver,b_isHighScoreshowed,b_isPopUp;
    bool b_HitAnimPlayed;
    bool b_isGameStarted;
    public float Ball_Pitch_Time;
    public GameObject Runs_container_new;
    /// <summary>
    /// Ball_Throw_Time is stamped in ThrowBall. At the tap, Ball_Hit_Time is set to the seconds
    /// elapsed since that throw.
    /// </summary>
    float Ball_Throw_Time,Ball_Hit_Time;
    public float Ball_Hit_Lower_Bound,Ball_Hit_Upper_Bound;
    public int Ball_Number;
    float Ball_Distance;
    int GAME_SCORE,WICKETS_FALLEN;
    Vector2 perfectHItTime;
    bool b_IsBallAppered;
    /// <summary>
    /// Reset to -1 on every graded tap. The swing animation starts once the bowled ball's x drops
    /// to this value or below.
    /// </summary>
    float ShotRange;
    public int SIX_COUNT,FOUR_COUNT;
    GameObject handPosition;
    public int TOTAL_SIX_COUNT,TOTAL_FOUR_COUNT,FREE_HIT_SIX_COUNT;
    bool b_isResuming;
    /// <summary>
    /// Window edges for the hit grades, filled in by SetUpperAndLowerBound for the current
    /// delivery.
    /// </summary>
    float Ball_minX_Six,Ball_maxX_Six;
    float Ball_maxX_Three,Ball_minX_Three;
    float Ball_maxX_Two,Ball_minX_Two;
    int flashBucket,mileStoneBucket;
    /// <summary>
    /// Digit strings that SetRunsOnScoreBoard cuts from the score. Digits above the current length
    /// keep values from earlier scores but are not read.
    /// </summary>
    string FirstDigit,SecondDigit,ThirdDigit,FourthDigit,FifthDigit,SixthDigit;
    string LeaderBoardID;

    private GameObject SixAnim, FourAnim, BowledOutAnim, CatchOutAnim;
    float value;
    float minValue = 0f;
    GameObject CatchingHand;
    #endregion

    /// <summary>
    /// Cleared on every throw and set when a wicket counts in UpdateScore. The catching hand sweeps
    /// only while it is false.
    /// </summary>
    public bool b_isCaught;
    /// <summary>
    /// Runs since the last counted wicket. It is passed to the single-wicket achievement check and
    /// reset only when a wicket is counted outside a free hit.
    /// </summary>
    public int TEMP_SCORE;
    public int saveMeCount;
    public GameObject CountDownObj;
    public List<Sprite> _CountDownImages;
    public List<Sprite> _FreeHitBallImages;
    public GameObject _FreeHitCounter, _FreeHitMessage;
    int _blinkCounter;
    public GameObject _DailyPrizeRuns,_DailyPrizeWickets;
    /// <summary>
    /// True when the daily prize was runs rather than wickets. It decides how throwing starts in
    /// LetsStart and the text shown in the high-score pop-up.
    /// </summary>
    bool is_Score_Bonus;

    void Awake()
    {
        
        // Must run first, because the rest of the innings adds to the stats it zeroes.
        ResetCurrentStats();
        saveMeCount=0;
        GameManager._obj.BALLS_FACED=0;
        // World position of the screen's top-right corner. The runs containers below are placed
        // against its x.
        GameManager._obj.SCREEN_SIZE=_cam.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height));
        GameManager._obj.gamePlayCount++;

        // Caps the play counter at the interstitial frequency. For example, with a frequency of 3,
        // successive games count 1, 2, 3, 3, 3 and so on.
        if (GameManager._obj.gamePlayCount > ThirdParties.i.interstitialFrequency)
            GameManager._obj.gamePlayCount = ThirdParties.i.interstitialFrequency;

        GameManager._obj.b_isGamePaused = false;
        SixAnim = GameObject.Find ("SIX_TXT");
                FourAnim = GameObject.Find ("FOUR_TXT");
                BowledOutAnim = GameObject.Find ("BOWLEDOUT_TXT");
                CatchOutAnim = GameObject.Find ("CATCHOUT_TXT");
                CatchingHand = GameObject.Find ("Wicket_hand");
                if (SixAnim) {
                        SixAnim.SetActive (false);
                }
                if (FourAnim) {
                        FourAnim.SetActive (false);
                }
                if (BowledOutAnim) {
                        BowledOutAnim.SetActive (false);
                }
                if (CatchOutAnim) {
                        CatchOutAnim.SetActive (false);
                }
                fireworksContaner=GameObject.Find("FireworksPosition");
                // Keeps the container's x and places it at y 3 and z 0.
                fireworksContaner.transform.position=new Vector3(fireworksContaner.transform.position.x,3,0);
        if(GameManager._obj.b_nightMode)
        {
            GameObject gameBg=GameObject.Find("inGameBg");
            gameBg.GetComponent<SpriteRenderer>().sprite=GameManager._obj.nightBg;
        }
        // Parks the tap prompt off-screen at y 10.
        tapToplay.transform.position=new Vector2(0,10);
        _obj = this;
       
        // With a setting of 0, the banner shows only when device RAM is above Ram_Size and
        // is_2GB_BannerActive is 1; otherwise it is hidden. With 1, it always shows. Any other
        // value leaves the banner as it was.
        if (ThirdParties.i.isBannerActiveIngame==0)
        {            
            if(SystemInfo.systemMemorySize>ThirdParties.i.Ram_Size && ThirdParties.i.is_2GB_BannerActive==1)
                ThirdParties.i.ShowBanner();
            else
                ThirdParties.i.HideBanner();
        }
        else if(ThirdParties.i.isBannerActiveIngame==1)
            ThirdParties.i.ShowBanner();
        

        SoundManagaer._obj.soundHandler=SoundHandler;
        SoundManagaer._obj.toggleSoundButton();
        // Stops the screen from dimming during play and raises the frame-rate cap to 300.
        Screen.sleepTimeout=SleepTimeout.NeverSleep;
        Application.targetFrameRate=300;
        GameObject Runs_container=GameObject.Find("Runs_container");
        Runs_container.transform.position=new Vector3(GameManager._obj.SCREEN_SIZE.x,0,0);
        Runs_container_new.transform.position=new Vector3(GameManager._obj.SCREEN_SIZE.x,0,0);
         handPosition=GameObject.Find("arrow");
        if(handPosition)
            handPosition.transform.position=new Vector3((Runs_container.transform.position.x-2.5f),handPosition.transform.position.y,0);
    }

    /// <summary>
    /// StartCountDown uses _countDownCounter's parity to choose the flip direction. _imgIndex walks
    /// _CountDownImages down from 5 and needs at least five sprites.
    /// </summary>
    private int _countDownCounter = 12;
    private int _imgIndex = 5;
    /// <summary>
    /// Runs every 0.5 s from Start. The counter goes 11, 10, 9 and so on: odd values collapse the
    /// image's X scale to 0 and even values open it to 1.
    /// </summary>
    void StartCountDown()
    {
        _countDownCounter--;
        if (_countDownCounter%2 == 0)
        {
            CountDownObj.transform.DOScaleX(1, 0.5f).OnComplete(()=> CountDownCompleted(1));
        }                
        else
        {
            CountDownObj.transform.DOScaleX(0, 0.5f).OnComplete(()=> CountDownCompleted(0));
        }
    }

    /// <summary>
    /// Only collapse completions act. They swap the sprite while the image is edge-on, so each flip
    /// shows the next image. Collapses at counts 11, 9, 7, 5 and 3 set _imgIndex to 4, 3, 2, 1 and
    /// 0 in turn. At 0 the repeat is cancelled and the image grows to 3.2 by 1.6 before
    /// HideLetsPlay.
    /// </summary>
    void CountDownCompleted(int _currentScale)
    {
        if (_currentScale == 0)
        {
            _imgIndex--;
            CountDownObj.GetComponent<Image>().sprite = _CountDownImages[_imgIndex];
            if (_imgIndex <= 0)
            {
                CancelInvoke("StartCountDown");
                CountDownObj.transform.DOScale(new Vector2(3.2f, 1.6f), 0.5f).OnComplete(()=>HideLetsPlay());                
            }                
        }                
    }

    void HideLetsPlay()
    {
        CountDownObj.GetComponent<TweenY>().ReverseTweenY();
        // Started by name. A coroutine started this way can be stopped by name.
        StartCoroutine("LetsStart");
    }

    /// <summary>
    /// After the horn and a 0.65 s wait, applies the daily prize, ends the playback mode that Start
    /// put the animator in, and schedules throws.
    /// </summary>
    IEnumerator LetsStart()
    {
        SoundManagaer._obj.PlayIPL_Horn();
        yield return new WaitForSeconds(0.65f);
        
		// Must come before the is_Score_Bonus check, because this call sets that flag and may open
		// the high-score pop-up.
		ShowDailyPrize();
		animator.StopPlayback();
		b_isGameStarted= true;
		tapToplay.transform.position=new Vector2(0,10);
		if (!is_Score_Bonus)
		{
			// First ball after 2 s, then one every 3.5 s.
			InvokeRepeating("ThrowBall", 2f, 3.5f);
		}
		else
		{
			// Bonus runs over the best score have already opened the high-score pop-up, whose
			// hiding starts the throws.
			if (!b_isPopUp)
			{
				InvokeRepeating("ThrowBall", 2f, 3.5f);
			}
		}
        SoundManagaer._obj.PlayCrowdSound();
    }
    /// <summary>
    /// Start runs before the countdown ends. The animator is fetched here and put into playback
    /// mode until LetsStart.
    /// </summary>
    void Start()
    {
        is_Score_Bonus = false;
        if(ThirdParties.i.interstitialFrequency==1)
            ThirdParties.i.RequestInterstitial();
        ThirdParties.i.FlurryEvents("Play Clicked");
        ThirdParties.i.GA_LogScreen("Play Clicked");

        SoundManagaer._obj.PlayCountDownSound();
        InvokeRepeating("StartCountDown", 0.5f, 0.5f);
        

        // Only 1, 3 and 5 wickets are mapped. Any other value leaves SCORE_LIMIT unchanged and
        // LeaderBoardID null.
        if (GameManager._obj.WICKETS_SELECTED == 1)
        {
            GameManager._obj.SCORE_LIMIT = ThirdParties.i.wicket1Limit;
            LeaderBoardID = ThirdParties.i.leaderboardID_1;
        }                
        else if (GameManager._obj.WICKETS_SELECTED == 3)
        {
            GameManager._obj.SCORE_LIMIT = ThirdParties.i.wicket3Limit;
            LeaderBoardID = ThirdParties.i.leaderboardID_3;
        }                
        else if (GameManager._obj.WICKETS_SELECTED == 5)
        {
            GameManager._obj.SCORE_LIMIT = ThirdParties.i.wicket5Limit;
            LeaderBoardID = ThirdParties.i.leaderboardID_5;
        }                
        HighScore_popup.SetActive(false);
        animator = GetComponent<Animator>();
        animator.StartPlayback();
        // Zero-run, zero-wicket update that fills the score, wickets-left and best-score texts.
        // With the buckets at 0, it neither flashes nor triggers a milestone.
        UpdateScore(0,0);      
    }

    /// <summary>
    /// Applies the day's prize once, then marks it taken. A _prizeType starting with "+" is a
    /// wicket bonus; anything else is parsed whole as bonus runs.
    /// </summary>
    void ShowDailyPrize()
    {
        _DailyPrizeRuns.GetComponent<RectTransform>().DOAnchorPos(new Vector2(65, -50), 0.5f, true);
        _DailyPrizeWickets.GetComponent<RectTransform>().DOAnchorPos(new Vector2(530, -50), 0.5f, true);

        if (!GameManager._obj._dailySpinTaken)
        {
            if (GameManager._obj._prizeType.Substring(0,1) == "+")
            {
                is_Score_Bonus = false;
                _DailyPrizeWickets.GetComponent<Text>().text = "(BONUS " + GameManager._obj._prizeType + ")";
                _DailyPrizeWickets.GetComponent<RectTransform>().DOAnchorPos(new Vector2(530, 11), 0.5f, true);
                bestScoreText.GetComponent<RectTransform>().DOAnchorPos(new Vector2(700, 10), 0.5f, true);
                // Only the single digit after "+" is read, and it is passed as negative wickets,
                // which lowers WICKETS_FALLEN. For example, "+2" with 3 wickets selected gives
                // "Wickets Left : 5".
                UpdateScore(0, int.Parse(GameManager._obj._prizeType.Substring(1,1)) * -1);
            }
            else
            {
                is_Score_Bonus = true;
                _DailyPrizeRuns.GetComponent<RectTransform>().DOAnchorPos(new Vector2(65, 40), 0.5f, true);
                _DailyPrizeRuns.transform.FindChild("Runs").GetComponent<Text>().text = "+" + GameManager._obj._prizeType;
                // For example, "20" adds 20 runs. If that beats the stored best, UpdateScore opens
                // the high-score pop-up before any ball is thrown.
                UpdateScore(int.Parse(GameManager._obj._prizeType), 0);
            }
        }
        // Set even when the prize was already taken, so the prize applies at most once until
        // something else clears the flag.
        GameManager._obj._dailySpinTaken = true;
    }

    #region PLAYER INPUTS AND LOGIC
    /// <summary>
    /// Each frame: skip one frame after a resume, stop while paused, over or showing the pop-up,
    /// sweep the catching hand, read a tap, and then drive the swing and the hit for a shot in
    /// progress.
    /// </summary>
    void Update()
    {        
        if (b_isResuming)
        {
            // Drops exactly one frame after ResumeGame, so input in the first frame after resuming
            // is not read as a shot.
            b_isResuming = !b_isResuming;
            return;
        }
        if (GameManager._obj.b_isGamePaused)
            return;
        
        if (b_IsGameOver || b_isPopUp)
            return;
        
        if (!b_isCaught && b_isGameStarted) 
        {
            CatchingHand.transform.rotation = Quaternion.Euler (0f, 0f, CatchingHand.transform.rotation.eulerAngles.z - RotationSpeed * direction);
            value += RotationSpeed * direction;
            if (value < minValue || value > maxValue)
                direction = direction * -1;
            
        }

        // b_CanPlayShot is set in ThrowBall and cleared here, which allows one tap per delivery. A
        // tap before the countdown ends is ignored but does not use up that tap.
        if(Input.GetKeyDown(KeyCode.Mouse0)  && b_CanPlayShot )            
        {
            if (!b_isGameStarted) 
                return;

                if(!b_ShotPlayed && ballInstance_Bowl)
                {
                b_HitAnimPlayed=false;
                SetUpperAndLowerBound(Ball_Number);
                b_CanPlayShot=false;
                Ball_Hit_Time = Time.time - Ball_Throw_Time;
                StopAllAnimations();
                ShotRange=-1;
                b_ShotPlayed=true;
                
                // The three windows touch end to end, so a tap inside the outer range always gets
                // a grade. For ball 1, x 0.8 is a Six, 0.3 a Three and -0.5 a Two. x 1.5 is too
                // early and -0.9 too late; both are misses.
                if(ballInstance_Bowl.transform.position.x<=Ball_maxX_Six && ballInstance_Bowl.transform.position.x>Ball_minX_Two)
                {
                    if(ballInstance_Bowl.transform.position.x<=Ball_maxX_Six && ballInstance_Bowl.transform.position.x>Ball_minX_Six)
                    {
                        BallHitType="Six";
                    }
                    else if(ballInstance_Bowl.transform.position.x<=Ball_maxX_Three && ballInstance_Bowl.transform.position.x>Ball_minX_Three)
                    {
                        BallHitType="Three";
                    }
                    else if(ballInstance_Bowl.transform.position.x<=Ball_maxX_Two && ballInstance_Bowl.transform.position.x>Ball_minX_Two)
                    {
                        BallHitType="Two";
                    }
                }
                else
                {
                    b_ShotPlayed=false;
                    // A miss clears b_ShotPlayed, so the branch below never runs for this ball.
                    Invoke("BallMissed",0.05f);
                }
            }
            }
        
        if(b_ShotPlayed && ballInstance_Bowl)
        {
                // The swing animation is triggered once per shot, when the ball passes ShotRange
                // (-1).
                if (ballInstance_Bowl.transform.position.x <= ShotRange && b_HitAnimPlayed == false)
                {
                    b_HitAnimPlayed = true;
                    StopAllAnimations();
                    animator.SetBool("hitBall", true);
                }                          
                
                // At x -4.015 the bat meets the ball. b_ShotPlayed is cleared first, so the hit
                // sound and HitBall run once.
                if(ballInstance_Bowl && ballInstance_Bowl.transform.position.x<=-4.015f)
		        {
			        if(b_ShotPlayed==true)
                    {
                        SoundManagaer._obj.PlayBallHitSound();
			            b_ShotPlayed=false;
			            HitBall();  
                    }      
		        }

        }
    }

    void DisableScoreBoard()
    {
		RunsText.SetActive (false);
		ScoreBoard.SetActive (false);
    }

	void FlashScore(int intervalValue)
	{
        // flashBucket holds the last tens bucket seen. The board flashes when the bucket changes,
        // for example 48 to 52 moves it from 4 to 5. It starts at 0, so scores under 10 never flash.
        if(flashBucket!=GAME_SCORE/intervalValue)
        {
            ScoreBoard.SetActive(true);
			RunsText.SetActive (true);
			
			SetRunsOnScoreBoard();
            Invoke("DisableScoreBoard",2);
        }
        
        flashBucket=GAME_SCORE/intervalValue;
	}

	/// <summary>
	/// Works like FlashScore but with 50-run buckets, and it runs on every UpdateScore. For
	/// example, 48 to 52 plays the milestone sound. A bonus of 60 runs at the start fires it once.
	/// </summary>
	void CheckMileStones(int intervalValue)
	{
        if(mileStoneBucket!=GAME_SCORE/intervalValue)
        {
			SoundManagaer._obj.PlayMileStoneSound();
			ShowFireWorks();
            
        }
        mileStoneBucket=GAME_SCORE/intervalValue;
    }

    /// <summary>
    /// Slides the free-hit counter down to y -100 and clears its six slots.
    /// </summary>
    public void HideFreeHitMsg()
    {
        _FreeHitCounter.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, -100), 0.5f, true) ;
        DisableAllNumber();
    }
    public void ShowFreeHitMsg()
    {
        DisableAllNumber();
        _FreeHitCounter.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 30), 0.5f, true);
    }

    /// <summary>
    /// Resets the first six children of BallContainer to the empty sprite with no text. Those six
    /// children must exist.
    /// </summary>
    void DisableAllNumber()
    {
        GameObject _sixContainers = _FreeHitCounter.transform.FindChild("BallContainer").gameObject;
        for (int i=0;i<6;i++)
        {
            _sixContainers.transform.GetChild(i).GetComponent<Image>().sprite = _FreeHitBallImages[0];
            _sixContainers.transform.GetChild(i).transform.GetComponentInChildren<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Marks the first FREE_HIT_SIX_COUNT slots with the six sprite and "6". The count must not
    /// exceed the number of slots.
    /// </summary>
    public void DisplayCurrentSixes()
    {
        GameObject _sixContainers = _FreeHitCounter.transform.FindChild("BallContainer").gameObject;
        for (int i = 0; i < _obj.FREE_HIT_SIX_COUNT; i++)
        {
            _sixContainers.transform.GetChild(i).GetComponent<Image>().sprite = _FreeHitBallImages[1];
            _sixContainers.transform.GetChild(i).transform.GetComponentInChildren<Text>().text = "6";
        }
    }

    /// <summary>
    /// Clears the free-hit streak. The counter is hidden only if the pop-up flag says it is on
    /// screen.
    /// </summary>
    public void CancelFreeHit()
    {
        _obj.FREE_HIT_SIX_COUNT = 0;
        if (GameManager._obj._freeHitPopUpShown == true)
        {
            GameManager._obj._freeHitPopUpShown = false;
            _obj.HideFreeHitMsg();
        }            
    }

    /// <summary>
    /// Slides the free-hit banner to y 14 and starts the blink, which DisableFreeHit cancels.
    /// </summary>
    public void EnableFreeHit()
    {
        ThirdParties.i.FlurryEvents("Player Got Free Hit");
        ThirdParties.i.GA_LogScreen("Player Got Free Hit");
        _FreeHitMessage.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 14), 0.5f, true);        
        InvokeRepeating("BlinkText", 0.25f, 0.25f);
    }

    /// <summary>
    /// Every 0.25 s swaps the banner between a red background with white text and a white
    /// background with red text. The banner needs at least five Text children.
    /// </summary>
    void BlinkText()
    {
        _blinkCounter++;
        if (_blinkCounter % 2 == 0)
        {
            _FreeHitMessage.GetComponent<Image>().color = Color.red;
            for (int i = 0; i < 5; i++)
            {
                _FreeHitMessage.transform.GetChild(i).GetComponent<Text>().color = Color.white;
            }
        }
        else
        {
            _FreeHitMessage.GetComponent<Image>().color = Color.white;
            for (int i = 0; i < 5; i++)
            {
                _FreeHitMessage.transform.GetChild(i).GetComponent<Text>().color = Color.red;
            }
        }
    }

    /// <summary>
    /// Ends the free hit, cancels any pending BallThrowComplete, and slides the banner to y -200.
    /// </summary>
    public void DisableFreeHit()
    {
        GameManager._obj._freeHitShot = false;
        CancelInvoke("BallThrowComplete");
        _FreeHitMessage.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, -200), 0.5f, true);
        CancelInvoke("BlinkText");
    }

    /// <summary>
    /// ThrowBall schedules this 1.5 s after a free-hit throw, so the free hit lasts one delivery
    /// even if UpdateScore is not called for it.
    /// </summary>
    void BallThrowComplete()
    {
        DisableFreeHit();        
    }

    /// <summary>
    /// ThrowBall sets _lastBallDot and schedules this 2 s later. If the flag is still set then, the
    /// free-hit streak is cancelled.
    /// </summary>
    void CheckForDotBall()
    {
        if (GameManager._obj._lastBallDot)
            CancelFreeHit();
    }

    /// <summary>
    /// Central scoring entry. score is runs; wickets is 1 for a dismissal, 0 for none, or negative
    /// to give wickets back. It updates stats, the free hit, the totals, banners, milestones, game
    /// over and the best score, in that order.
    /// </summary>
    public void UpdateScore(int score,int wickets)
    {
        GameManager._obj._currentStats.s_highestindividualruns += score;
        // Closes the current batter's innings before the free-hit check, so these stats record a
        // wicket even on a free hit.
        if (wickets == 1)
        {
            Calculate_100_50_30(GameManager._obj._currentStats.s_highestindividualruns);
            GameManager._obj._playedBalls = 0;
            GameManager._obj.s_highestIndividualScoreContainer.Add(GameManager._obj._currentStats.s_highestindividualruns);
            GameManager._obj._currentStats.s_totaloutcounter++;
            GameManager._obj._currentStats.s_highestindividualruns = 0;
        }

        if (score == 4)
        {
            GameManager._obj._currentStats.s_totalfours++;
        }
        else if (score == 6)
        {
            GameManager._obj._currentStats.s_totalsixes++;
        }
        GAME_SCORE+=score;

		TEMP_SCORE+=score;
		GameManager._obj.ACH_SingleWicketScore (TEMP_SCORE);
		
        // Any score update during a free hit ends it, and a wicket in that update is not counted
        // against WICKETS_FALLEN.
        if(GameManager._obj._freeHitShot)
        {
           DisableFreeHit();
        }        
        else
        {
            // if free hit is on, ignore updating fallen wickets 
            WICKETS_FALLEN+=wickets;
            if(wickets==1)
            {
                b_isCaught=true;
                TEMP_SCORE=0;
            }                      
        }
        GameManager._obj.TOTAL_GAME_SCORE+=score;
        // The lifetime total is written to PlayerPrefs on every call, including zero-run ones.
        PlayerPrefs.SetInt("TOTAL_GAME_SCORE",GameManager._obj.TOTAL_GAME_SCORE);
        if(GameManager._obj.TOTAL_GAME_SCORE>=10000)
        {
            GameManager._obj.ACH_TotalScore();
        }
        GameManager._obj.ACH_GameScore ();

        if (score == 4 || score == 6)
        {
            if (score == 4)
            {
                ShowFourAnim();
            }
            else if (score == 6)
            {
                ShowSixAnim();
            }
        }
        else
        {
            // Only runs that are not boundaries flash the scoreboard, and a wicket update never
            // does.
            if (wickets != 1)
                FlashScore(10);
        }
        
        CheckMileStones(50);       
        
        GameManager._obj.GAME_SCORE=GAME_SCORE;
        wicketsLeftText.GetComponent<Text>().text="Wickets Left : "+(GameManager._obj.WICKETS_SELECTED-WICKETS_FALLEN);
        // Game over when the fallen wickets reach the selected count. The summary uses Unity's
        // Mathf.Max and Mathf.Min over the recorded lists; on an empty list these return 0.
        // Throwing stops, and the save-me or game-over step runs 2 s later.
        if(WICKETS_FALLEN>=GameManager._obj.WICKETS_SELECTED)
        {            
            GameManager._obj._currentStats.s_totalRuns = GameManager._obj.GAME_SCORE;
            GameManager._obj._currentStats.s_ballFaced = GameManager._obj.BALLS_FACED;
            GameManager._obj._currentStats.s_highestindividualruns = Mathf.Max(GameManager._obj.s_highestIndividualScoreContainer.ToArray());
            GameManager._obj._currentStats.s_ballsforhundred = Mathf.Min(GameManager._obj.s_lowestHundredBallContainer.ToArray());
            GameManager._obj._currentStats.s_ballsforfifty = Mathf.Min(GameManager._obj.s_lowestFiftyBallContainer.ToArray());
            // Counts game overs in this innings. ShowGameOver offers the save-me screen only at
            // count 1 unless unlimited saves are on.
            saveMeCount++;
            b_IsGameOver=true;
            CancelInvoke("ThrowBall");
            Invoke("ShowGameOver",2);
        }
        if (GameManager._obj.SELECTED_TEAM == "CSK")
            scoreText.GetComponent <Text>().text = "GL : " + GAME_SCORE.ToString ();
        else if (GameManager._obj.SELECTED_TEAM == "RR")
            scoreText.GetComponent <Text>().text = "RPS : " + GAME_SCORE.ToString ();
        else
            scoreText.GetComponent <Text>().text = GameManager._obj.SELECTED_TEAM + " : " + GAME_SCORE.ToString ();
        // The best score is stored per wicket mode under "wickets_" plus the count. Once the
        // innings passes it, every higher score is reported and saved, but the pop-up opens only
        // the first time. For example, with a best of 80, going from 78 to 82 shows the pop-up and
        // saves 82; reaching 84 later saves again silently.
        if (GAME_SCORE > PlayerPrefs.GetInt("wickets_"+GameManager._obj.WICKETS_SELECTED.ToString()))
        {
            if(b_isHighScoreshowed==false)
            {
                SoundManagaer._obj.PlayMileStoneSound();
                ShowFireWorks();
                b_isPopUp=true;
                b_isHighScoreshowed=true;
                if(is_Score_Bonus)
                {
                    HighScore_popup.transform.FindChild("BonusRunsDetails").GetComponent<Text>().text = "Bonus " + GameManager._obj._prizeType + " Runs Added to your score";
                }
                else
                {
                    HighScore_popup.transform.FindChild("BonusRunsDetails").GetComponent<Text>().text = string.Empty;
                }
                HighScore_popup.SetActive(true);
                HighScore_popup.transform.GetChild(0).transform.DOScaleX(1, 0.5f).SetEase(Ease.OutExpo);
                // Throwing pauses while the pop-up is up. HS_PopUpHidden restarts it.
                CancelInvoke("ThrowBall");
                Invoke("HS_PopupNormal", 2.0f);
            }
            ThirdParties.i.ReportScoreFunc(GAME_SCORE,LeaderBoardID);
            PlayerPrefs.SetInt("wickets_"+GameManager._obj.WICKETS_SELECTED.ToString(), GAME_SCORE);
        }
        bestScoreText.GetComponent<Text>().text="Best : "+PlayerPrefs.GetInt("wickets_"+GameManager._obj.WICKETS_SELECTED.ToString());
    }

    /// <summary>
    /// Classifies a finished individual innings. For example, out on 57 after 31 balls adds a fifty
    /// and puts 31 in the fifty-balls list; 100 or more counts a hundred, and 30 to 49 a thirty.
    /// _playedBalls is the number of throws since the last wicket.
    /// </summary>
    void Calculate_100_50_30(int _individualScore)
    {
        if (_individualScore >= 100)
        {
            GameManager._obj.s_lowestHundredBallContainer.Add(GameManager._obj._playedBalls);
            GameManager._obj._currentStats.s_totalhundreds++;
            GameManager._obj._currentStats.s_totalfifties += 0;
            GameManager._obj._currentStats.s_totalthirties += 0;
        }
        else if(_individualScore >= 50 && _individualScore <100)
        {
            GameManager._obj.s_lowestFiftyBallContainer.Add(GameManager._obj._playedBalls);
            GameManager._obj._currentStats.s_totalhundreds += 0;
            GameManager._obj._currentStats.s_totalfifties++;
            GameManager._obj._currentStats.s_totalthirties += 0;
        }
        else if (_individualScore >= 30 && _individualScore < 50)
        {
            GameManager._obj._currentStats.s_totalhundreds += 0;
            GameManager._obj._currentStats.s_totalfifties += 0;
            GameManager._obj._currentStats.s_totalthirties++;
        }
    }

    /// <summary>
    /// Collapses the pop-up 2 s after it opened. Its completion resumes throwing.
    /// </summary>
    void HS_PopupNormal()
    {
        HighScore_popup.transform.GetChild(0).transform.DOScaleX(0, 0.5f).SetEase(Ease.InExpo).OnComplete(()=>HS_PopUpHidden());
       
    }

    void HS_PopUpHidden()
    {
        b_isPopUp = false;
        // The first ball after the pop-up comes 1 s later, then one every 3.5 s.
        InvokeRepeating("ThrowBall", 1.0f, 3.5f);
        HighScore_popup.SetActive(false);
        
    }

    void ShowGameOver()
    {
        // The save-me screen is offered only when it is switched on, this is the first game over
        // (or saves are unlimited) and the device is online. Otherwise the game-over scene loads.
        if(ThirdParties.i.isSaveMeOn == 1 && (saveMeCount == 1 || ThirdParties.i.isUnlimitedSave == 1 ) && ThirdParties.i.IsInternetAvailable())
        {
            if (SaveMeScreen)
            {
                animator.enabled = false;
                GameManager._obj._currentStats.s_highestindividualruns = 0;
                // This flag stops OnApplicationPause from pausing the game while the save-me
                // screen is open.
                GameManager._obj.b_isSaveMeScreen = true;
                SaveMeScreen.SetActive(true);
                // Reaches the panel's parts by fixed child indexes, so reordering the save-me
                // hierarchy changes what gets tweened.
                GameObject _toggleSound = SaveMeScreen.transform.GetChild(1).transform.GetChild(4).transform.GetChild(1).transform.gameObject;
                GameObject _sharingOptions = SaveMeScreen.transform.GetChild(1).transform.GetChild(0).transform.gameObject;
                GameObject _title = SaveMeScreen.transform.GetChild(1).transform.GetChild(2).transform.gameObject;
                GameObject _menuButton = SaveMeScreen.transform.GetChild(1).transform.GetChild(4).transform.GetChild(0).transform.gameObject;
                SoundManagaer._obj.PlaySwooshSound();
                TweenX._obj.MoveObject(_toggleSound, 0.52f, 0.25f);
                TweenX._obj.MoveObject(_sharingOptions, 0.5f, 0.25f);
                TweenX._obj.MoveObject(_title, 0.53f, 0.25f);
                TweenX._obj.MoveObject(_menuButton, 0.5f, 0.25f);

                // With a Unity Ads video ready, the second save-me button replaces the first and
                // the label offers one more wicket.
                if (Advertisement.IsReady())
                {
                    saveMeButtons[1].SetActive(true);
                    saveMeButtons[0].SetActive(false);
                    wicket_text.text = "Get 1 more wicket"; 
                }
            }                
        }
        else
        {
            SoundManagaer._obj.StopAllSounds();
            Application.LoadLevel("GameOverScene");
        }
    }

    public void ShowVideoAds()
    {
        if (Advertisement.IsReady())
        {
            // Only a result whose text is "Finished" grants the save. A skipped or failed video
            // leaves the save-me screen open.
            var options = new ShowOptions { resultCallback = result =>
            {
                if (result.ToString() == "Finished")
                {
                    ThirdParties.i.FlurryEvents("Video Watched");
                    ThirdParties.i.GA_LogScreen("Video Watched");
                    OnSaveMe(1);
                }
            }};
            Advertisement.Show(null, options);
        }
        else
        {
            ThirdParties.i.ShowToastMessage("Video ad is not available!");
        }
        
    }

    /// <summary>
    /// Gives back the given number of wickets and restarts throwing after 2 s. For example, with 3
    /// selected and 3 fallen, OnSaveMe(1) leaves 1 wicket. saveMeCount is not reset, so the next
    /// game over makes it 2 and skips the save-me screen unless saves are unlimited.
    /// </summary>
    public void OnSaveMe(int wickets)
    {
        animator.enabled=true;
        GameManager._obj.b_isSaveMeScreen = false;
        SaveMeScreen.SetActive(false);
        b_IsGameOver=false;
        WICKETS_FALLEN-=wickets;
        wicketsLeftText.GetComponent<Text>().text="Wickets Left : "+(GameManager._obj.WICKETS_SELECTED-WICKETS_FALLEN);
        InvokeRepeating("ThrowBall",2.0f,3.5f);
    }

    #region BALL PITCH AND HIT TIME LOGIC

    /// <summary>
    /// Sets the grade windows for the delivery types 1 to 5 that ThrowBall draws. For ball 2, a Six
    /// is x in (1.5, 2.3], a Three (1.1, 1.5] and a Two (0.4, 1.1]. Types 3, 4 and 5 share the same
    /// windows.
    /// </summary>
    void SetUpperAndLowerBound(int ballNumber)
    {
        switch(ballNumber)
        {
            case 1:
                Ball_maxX_Six=1.3f;
                Ball_minX_Six=0.5f;
                Ball_maxX_Three=0.5f;
                Ball_minX_Three=0.1f;
                Ball_maxX_Two=0.1f;
                Ball_minX_Two=-0.8f;
                break;
            case 2:              
                Ball_maxX_Six=2.3f;
                Ball_minX_Six=1.5f;
                Ball_maxX_Three=1.5f;
                Ball_minX_Three=1.1f;
                Ball_maxX_Two=1.1f;
                Ball_minX_Two=0.4f;
                break;
            case 3:               
                Ball_maxX_Six=2.25f;
                Ball_minX_Six=1.45f;
                Ball_maxX_Three=1.45f;
                Ball_minX_Three=1.05f;
                Ball_maxX_Two=1.05f;
                Ball_minX_Two=-0.15f;
                break;
            case 4:
                Ball_maxX_Six=2.25f;
                Ball_minX_Six=1.45f;
                Ball_maxX_Three=1.45f;
                Ball_minX_Three=1.05f;
                Ball_maxX_Two=1.05f;
                Ball_minX_Two=-0.15f;
                break;
            case 5:                
                Ball_maxX_Six=2.25f;
                Ball_minX_Six=1.45f;
                Ball_maxX_Three=1.45f;
                Ball_minX_Three=1.05f;
                Ball_maxX_Two=1.05f;
                Ball_minX_Two=-0.15f;
                break;
            }
    }

    /// <summary>
    /// Runs on the 3.5 s repeat. It skips while the pop-up is shown, restarts the dot-ball check
    /// and spawns the next bowled ball at (9.5, -1.2).
    /// </summary>
    void ThrowBall()
    {
        if (b_isPopUp)
            return;
        CancelInvoke("CheckForDotBall");
        GameManager._obj._lastBallDot = true;
        b_IsBallAppered=false;
        b_CanPlayShot=true;
        ResetPlayer();
        Ball_Throw_Time = Time.time;
        // The int overload of Random.Range excludes its upper bound, so this gives 1 to 5.
        Ball_Number=UnityEngine.Random.Range(1,6);
        GameManager._obj.BALL_NUMBER=Ball_Number;
        GameManager._obj.BALLS_FACED++;
        GameManager._obj._playedBalls++;
        b_isCaught = false;
        // The prefab at index 0 is used whatever Ball_Number is.
        ballInstance_Bowl = Instantiate(ballObject_Bowl[0],new Vector3(9.5f,-1.2f,0f),Quaternion.identity)as GameObject;
        ballsText.GetComponent<Text>().text="Balls : "+GameManager._obj.BALLS_FACED;
        Invoke("CheckForDotBall", 2);
        if (GameManager._obj._freeHitShot)
        {
            Invoke("BallThrowComplete", 1.5f);
        }
    }

    /// <summary>
    /// A mistimed tap still plays the swing, clears the boundary counts and free-hit streak, and
    /// resets the pose after 0.5 s.
    /// </summary>
    void BallMissed()
    {
        SIX_COUNT=0;
        FOUR_COUNT=0;
        CancelFreeHit();
        StopAllAnimations();
        animator.SetBool("hitBall", true);
        Invoke("ResetPlayer",0.5f);
    }

    /// <summary>
    /// The board's first six children are digit columns, each holding children for the digits 0 to
    /// 9. An n-digit score lights n columns from the left and shifts the board left. For example,
    /// 347 lights 3, 4 and 7 in columns 0 to 2 and sets x to -4.457.
    /// </summary>
    void SetRunsOnScoreBoard()
    {
        string CURRENT_SCORE = GAME_SCORE.ToString();         

        FirstDigit=CURRENT_SCORE.Substring(0,1);
        
        if(CURRENT_SCORE.Length>1)
            SecondDigit=CURRENT_SCORE.Substring(1,1);
        
        if(CURRENT_SCORE.Length>2)
            ThirdDigit=CURRENT_SCORE.Substring(2,1);
        
        if(CURRENT_SCORE.Length>3)
            FourthDigit=CURRENT_SCORE.Substring(3,1);

        if(CURRENT_SCORE.Length>4)
            FifthDigit=CURRENT_SCORE.Substring(4,1);

        if(CURRENT_SCORE.Length>5)
            SixthDigit=CURRENT_SCORE.Substring(5,1);

        DisableAllDigits();

        // At most six digits are shown. A score of 1000000 or more matches no block and leaves the
        // board empty.
        if(GAME_SCORE<10)
         ScoreBoard.transform.GetChild(0).transform.GetChild(GAME_SCORE).gameObject.SetActive(true);
        
        if(GAME_SCORE>=10 && GAME_SCORE<100)
        {
            ScoreBoard.transform.GetChild(1).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(0).transform.GetChild(int.Parse(FirstDigit)).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(1).transform.GetChild(int.Parse(SecondDigit)).gameObject.SetActive(true); 
            ScoreBoard.transform.position=new Vector3(-4.198f,ScoreBoard.transform.position.y,ScoreBoard.transform.position.z);          

        }

        if(GAME_SCORE>=100 && GAME_SCORE<1000)
        {
            ScoreBoard.transform.GetChild(2).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(0).transform.GetChild(int.Parse(FirstDigit)).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(1).transform.GetChild(int.Parse(SecondDigit)).gameObject.SetActive(true); 
            ScoreBoard.transform.GetChild(2).transform.GetChild(int.Parse(ThirdDigit)).gameObject.SetActive(true);  
            ScoreBoard.transform.position=new Vector3(-4.457f,ScoreBoard.transform.position.y,ScoreBoard.transform.position.z);        
        }

        if(GAME_SCORE>=1000 && GAME_SCORE<10000)
        {
            ScoreBoard.transform.GetChild(3).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(0).transform.GetChild(int.Parse(FirstDigit)).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(1).transform.GetChild(int.Parse(SecondDigit)).gameObject.SetActive(true); 
            ScoreBoard.transform.GetChild(2).transform.GetChild(int.Parse(ThirdDigit)).gameObject.SetActive(true);    
            ScoreBoard.transform.GetChild(3).transform.GetChild(int.Parse(FourthDigit)).gameObject.SetActive(true); 
            ScoreBoard.transform.position=new Vector3(-4.699f,ScoreBoard.transform.position.y,ScoreBoard.transform.position.z);       
        }

        if(GAME_SCORE>=10000 && GAME_SCORE<100000)
        {
            ScoreBoard.transform.GetChild(4).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(0).transform.GetChild(int.Parse(FirstDigit)).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(1).transform.GetChild(int.Parse(SecondDigit)).gameObject.SetActive(true); 
            ScoreBoard.transform.GetChild(2).transform.GetChild(int.Parse(ThirdDigit)).gameObject.SetActive(true);    
            ScoreBoard.transform.GetChild(3).transform.GetChild(int.Parse(FourthDigit)).gameObject.SetActive(true);    
            ScoreBoard.transform.GetChild(4).transform.GetChild(int.Parse(FifthDigit)).gameObject.SetActive(true);   
            ScoreBoard.transform.position=new Vector3(-4.95f,ScoreBoard.transform.position.y,ScoreBoard.transform.position.z);    
        }

        if(GAME_SCORE>=100000 && GAME_SCORE<1000000)
        {
            ScoreBoard.transform.GetChild(5).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(0).transform.GetChild(int.Parse(FirstDigit)).gameObject.SetActive(true);
            ScoreBoard.transform.GetChild(1).transform.GetChild(int.Parse(SecondDigit)).gameObject.SetActive(true); 
            ScoreBoard.transform.GetChild(2).transform.GetChild(int.Parse(ThirdDigit)).gameObject.SetActive(true);    
            ScoreBoard.transform.GetChild(3).transform.GetChild(int.Parse(FourthDigit)).gameObject.SetActive(true);    
            ScoreBoard.transform.GetChild(4).transform.GetChild(int.Parse(FifthDigit)).gameObject.SetActive(true);  
            ScoreBoard.transform.GetChild(5).transform.GetChild(int.Parse(SixthDigit)).gameObject.SetActive(true);     
            ScoreBoard.transform.position=new Vector3(-5.23f,ScoreBoard.transform.position.y,ScoreBoard.transform.position.z);    
        }
    }

    /// <summary>
    /// Hides all 60 digit objects so only the ones for the new score show. It needs six columns of
    /// ten children each.
    /// </summary>
    void DisableAllDigits()
    {
        for(int i=0;i<10;i++)
        {
            ScoreBoard.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(false);
            ScoreBoard.transform.GetChild(1).transform.GetChild(i).gameObject.SetActive(false);
            ScoreBoard.transform.GetChild(2).transform.GetChild(i).gameObject.SetActive(false);
            ScoreBoard.transform.GetChild(3).transform.GetChild(i).gameObject.SetActive(false);
            ScoreBoard.transform.GetChild(4).transform.GetChild(i).gameObject.SetActive(false);
            ScoreBoard.transform.GetChild(5).transform.GetChild(i).gameObject.SetActive(false); 
        }
    }
    #endregion

    #region ANIMATION


    /// <summary>
    /// Replaces the bowled ball with a batted ball at the same spot and pushes it by the grade's
    /// force. The six grade also turns on the batted ball's first child.
    /// </summary>
    void HitBall()
    {
        if (ballInstance_Bowl)
        {
            GameObject ballHit = Instantiate(ballObject_Bat , ballInstance_Bowl.transform.position , Quaternion.identity) as GameObject;
            ballHit.name="ballHit";
            if (BallHitType == "Six")
            {
                ballHit.transform.GetChild(0).gameObject.SetActive(true);
                int index=UnityEngine.Random.Range(0,sixHitYForce.Length);
                ballHit.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000, sixHitYForce[index]));
            }
            else if (BallHitType == "Three")
            {
                int index=UnityEngine.Random.Range(0,ThreeHitYForce.Length);
                ballHit.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000, ThreeHitYForce[index]));
            }
            else
            {
                int index=UnityEngine.Random.Range(0,TwoHitYForce.Length);
                ballHit.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000, TwoHitYForce[index]));
            }

            Destroy(ballInstance_Bowl.gameObject);
            // Clearing the reference stops Update's shot branch and lets the next throw set a new
            // ball.
            ballInstance_Bowl = null;
            Invoke("ResetPlayer" , 0.7f);
        }        
    }

    /// <summary>
    /// Every animator bool is cleared before one is set, so only a single state is requested at a
    /// time.
    /// </summary>
    void ResetPlayer()
    {
        StopAllAnimations();
        animator.SetBool("normal", true);
    }

    public void StopAllAnimations()
    {
        animator.SetBool("startHit", false);
        animator.SetBool("hitBall", false);
        animator.SetBool("normal", false);
    }

    public void PauseAnimator()
    {
        if (b_GamePause)
        {
            animator.StopPlayback();
        }
    }

    public void ShowCatchOutAnim()
    {
        CatchOutAnim.SetActive(true);
        Invoke("DisableSixFour",2);
    }

    public void ShowBowledOutAnim()
    {
        BowledOutAnim.SetActive(true);
        Invoke("DisableSixFour",2);
    }
    public void ShowSixAnim()
    {
        SixAnim.SetActive(true);
        SixAnim.GetComponent<Animator>().SetBool("normal",false);
        SixAnim.GetComponent<Animator>().SetBool("show",false);
        // Setting "show" false then true, with "normal" false, requests the show state again even
        // if the banner was already showing. DisableSixFour hides all four banners after 2 s.
        SixAnim.GetComponent<Animator>().SetBool("show",true); 
        Invoke("DisableSixFour",2);
    }
    public void ShowFourAnim()
    {
        FourAnim.SetActive(true);
        FourAnim.GetComponent<Animator>().SetBool("normal",false);
        FourAnim.GetComponent<Animator>().SetBool("show",false);
        FourAnim.GetComponent<Animator>().SetBool("show",true);
        Invoke("DisableSixFour",2);
    }

    void DisableSixFour()
    {
        SixAnim.SetActive(false);
        FourAnim.SetActive(false);
        CatchOutAnim.SetActive(false);
        BowledOutAnim.SetActive(false);
    }

    public void ResumeAnimator()
    {
        if (b_GameResumed)
            animator.StartPlayback();
    }

    /// <summary>
    /// Losing focus to the OS pauses the game, unless the save-me screen is open.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause && !GameManager._obj.b_isSaveMeScreen)
            PauseGame();
    }
    #endregion

    #endregion

    #region PAUSE AND RESUME

    /// <summary>
    /// Stops PauseAll if it is still waiting, so a quick resume is not followed by Time.timeScale
    /// dropping to 0.
    /// </summary>
    public void ResumeGame()
    {
        StopCoroutine("PauseAll");
        b_isResuming=true;
        GameManager._obj.b_isGamePaused=false;
        Time.timeScale=1;
		SoundManagaer._obj.PlaySwooshSound();
		pauseScreen.SetActive(false);
		SoundHandler.SetActive(false);
        AudioListener.pause=false;
		SoundManagaer._obj.PlaySwooshSound();
		TweenX._obj.MoveObject(pauseScreen.transform.GetChild(1).transform.gameObject, 2f,0.25f);
		TweenX._obj.MoveObject(pauseScreen.transform.GetChild(2).transform.gameObject, -2f,0.25f);
    }

    public void PauseGame()
    {
        GameManager._obj.b_isGamePaused = true;
        StartCoroutine("PauseAll");  
        SoundManagaer._obj.PlaySwooshSound();
        TweenX._obj.MoveObject(pauseScreen.transform.GetChild(1).transform.gameObject, 0.5f, 0.25f);
        TweenX._obj.MoveObject(pauseScreen.transform.GetChild(2).transform.gameObject, 0.5f, 0.25f);
        SoundManagaer._obj.soundHandler = SoundHandler;
        SoundManagaer._obj.toggleSoundButton();
        AudioListener.pause=true;
		SoundHandler.SetActive(true);
		SoundManagaer._obj.PlaySwooshSound();
		pauseScreen.SetActive(true);
        
        
    }

    /// <summary>
    /// Waits 0.25 s of scaled time while the game still runs, then freezes it by setting
    /// Time.timeScale to 0.
    /// </summary>
    IEnumerator PauseAll()
    {
        yield return new WaitForSeconds(0.25f);
        Time.timeScale = 0;
    }

    #endregion

    #region FIRE WORKS ATTRIBUTES

    public void ShowFireWorks()
    {
    }

    #endregion

    /// <summary>
    /// Called from Awake. It adds one to the match count and zeroes the per-innings stats and the
    /// crossed-milestone flags.
    /// </summary>
    void ResetCurrentStats()
    {
        GameManager._obj.s_highestIndividualScoreContainer = new List<int>();
        GameManager._obj._currentStats.s_totalmatches++;
        GameManager._obj._currentStats.s_totalRuns = 0;
        GameManager._obj._currentStats.s_ballFaced = 0;
        GameManager._obj._currentStats.s_totaloutcounter = 0;
        GameManager._obj._currentStats.s_highestindividualruns = 0;
        GameManager._obj._currentStats.s_totalhundreds = 0;
        GameManager._obj._currentStats.s_ballsforhundred = 0;
        GameManager._obj._currentStats.s_totalfifties = 0;
        GameManager._obj._currentStats.s_ballsforfifty = 0;
        GameManager._obj._currentStats.s_totalthirties = 0;
        GameManager._obj._currentStats.s_totalsixes = 0;
        GameManager._obj._currentStats.s_totalfours = 0;
        GameManager._obj._currentStats.s_catchout = 0;
        GameManager._obj._currentStats.s_bowledout = 0;
        GameManager._obj.is_100_Crossed = false;
        GameManager._obj.is_50_Crossed = false;
        GameManager._obj.is_30_Crossed = false;
    }

}
