/*
 * Drives one thrown weapon from launch until it sticks or bounces off, and scores the hit. After a
 * short delay it gets its own Rigidbody, takes over the Holder's velocity and destroys the Holder.
 * It spins each physics step until something is hit. A PrepareHitAngle trigger freezes it and
 * starts SecureInPlace, which after 0.06 seconds locks it in place and snaps its depth. A
 * backboard, pole or other-axe collision instead knocks it away through AxeHasBeenHit. Ring
 * triggers set flags, and once Ring4 is set GiveHitPoints adds points once to the static
 * GameManager and ChallengeSettings counters.
 */
using UnityEngine ;
using System.Collections.Generic ;

public class SwitchRigidbody : MonoBehaviour
{

    /// <summary>
    /// Must carry a Rigidbody; its velocity is copied in SwitchBodies and then it is destroyed.
    /// </summary>
    public GameObject Holder;//勾选手雷实体
    public bool HitSomething;//击中东西
    public Transform HitAngleOnTarget;//姿态
    public Vector3 LaunchAngle;
    public float SpinSpeed = 10f;//旋转速度
    public bool OutOfArea;//出界
    public Transform TargetBoard;
    public bool StabbedTarget;//击中目标
    /// <summary>
    /// 0 until GiveHitPoints runs, then 1, so points are added at most once even though FixedUpdate
    /// checks every step.
    /// </summary>
    int ScoreOnce;
    public bool AnotherAxeHit;
    /// <summary>
    /// Set only after StabbedTarget. GiveHitPoints treats all five flags set as a centre hit, and
    /// fewer flags, starting from Ring0, as outer bands.
    /// </summary>
    public bool HitRing0;
    public bool HitRing1;
    public bool HitRing2;
    public bool HitRing3;
    public bool HitRing4;
    /// <summary>
    /// Set by SecureInPlace; once true, AxeHasBeenHit no longer knocks this weapon away.
    /// </summary>
    public bool Secured;//固定
    public bool ReverseSpin;//反向旋转
    public GameObject SuccessFullHitPrefab;//命中特效
    public GameObject BadAxeHitPrefab;
    public GameObject SpawnFxPoint;
    public GameObject HitThis;//击中目标实体
    public GameObject WoodHitPrefab;
    /// <summary>
    /// Set when the weapon is secured; after that every collision and trigger branch below is
    /// skipped.
    /// </summary>
    bool FixMeHere;

    public GameObject Part1;
    public GameObject Part2;

    /// <summary>
    /// Set after being knocked away, so the PrepareHitAngle and Pole handling no longer applies.
    /// </summary>
    public bool ExludeTargets;

    /// <summary>
    /// World z of the PrepareHitAngle trigger that was entered; SecureInPlace picks the snap depth
    /// by comparing it with 7.5.
    /// </summary>
    public float ShowHitZ;

    public string ShowMeAxe;

    public Vector3 TheRayPositionWhenFired;

    int DoubleHit;

    /// <summary>
    /// Euler angles captured when the weapon detaches; their y is reused when it is snapped into
    /// the board.
    /// </summary>
    public Vector3 MyParentRotation;
    public Vector3 MyParentPosition;

    void Awake ()
	{
        // Both lookups must find an object, otherwise reading .transform on the null result
        // throws.
        TargetBoard = GameObject.FindGameObjectWithTag("TargetParent").transform;


        HitAngleOnTarget = GameObject.Find ("HitAngle").transform;
        StartCoroutine (SwitchBodies());


    }


	private System.Collections.IEnumerator SwitchBodies ()
    {
        //一段时间后刚体转换
        yield return new WaitForSeconds (0.03f);//等待段短时间

            // The 0.03 second wait lets the Holder carry the weapon first; copying its velocity
            // keeps the motion going once the Holder is gone.
            gameObject.AddComponent<Rigidbody>();//动态添加刚体组件
            gameObject.GetComponent<Rigidbody>().velocity = Holder.GetComponent<Rigidbody>().velocity;//使实体的速度和Holder保持一致
            
            // Detaching first matters because destroying Holder would also destroy its children.
            transform.parent = null;//设置为没有父对象――层次面板上根对象

            MyParentRotation = gameObject.transform.eulerAngles;
            Destroy(Holder);

           
    }

    void FixedUpdate ()
	{

        

         ShowMeAxe = SelectedWeaponGlobal.AxeSelected;


        if (!HitSomething)
        {
            // Spins about -Z at SpinSpeed degrees per second of physics time, so at 10 it turns 10
            // degrees each second; the spin stops on the first hit.
            transform.Rotate(-Vector3.forward * SpinSpeed * Time.deltaTime);
        }
		
		if (ReverseSpin)
            { transform.Rotate(Vector3.forward * SpinSpeed * Time.deltaTime);
        }//反转旋转

        // Every scoring combination needs Ring4, so its flag triggers scoring; ScoreOnce keeps
        // this to one call.
        if (HitRing4  && ScoreOnce == 0)
        {
			GiveHitPoints ();
		}//击中四环，没得到一分

        // Finds the board again if it has been destroyed while the level is still running.
        if (TargetBoard == null && GameManager.LevelPassed == false)//目标靶是空的，并且关卡未通过
        {
            TargetBoard = GameObject.FindGameObjectWithTag("TargetParent").transform;
        }
			
		// Exact match on half speed; a new check coroutine is started on every physics step while
		// the time scale stays there.
		if (Time.timeScale == 0.5f)
        {
			StartCoroutine ("DidIWinInSlowMo");
		}
	}

	System.Collections.IEnumerator DidIWinInSlowMo ()
    {
        // Uses scaled time, so at a time scale of 0.5 this wait lasts one real second.
        yield return new WaitForSeconds (0.5f);
        
        if (!HitSomething)//没击中则时间速度恢复正常
        {
            Time.timeScale = 1;
        }
	}

	void OnCollisionEnter (Collision thing)
    {//手雷碰撞器检测碰撞
        // Any contact stops the forward spin.
        HitSomething = true;
        // Hitting the backboard or another axe before being secured counts as a miss: the combo
        // resets and OutOfArea blocks a later stick.
        if ((thing.gameObject.tag == "BackBoard" && FixMeHere == false) || (thing.gameObject.tag == "Axe" && FixMeHere == false))
        {
            GameManager.ComboCount = 0;//没有修复击中点击中木板或者手雷，连击重置
            OutOfArea = true;
        }
        if (thing.gameObject.tag == "Axe" && FixMeHere == false)
        {//碰撞物体是手雷且命中点没有修复
            GameManager.ComboCount = 0;//重置连击
            // AnotherAxeHit stops GiveHitPoints from awarding anything for this throw.
            AnotherAxeHit = true;//击中别的手雷
            AxeHasBeenHit ();//调用 axehasbeenhit
        }
        if (thing.gameObject.tag == "Pole" && FixMeHere == false && ExludeTargets == false)
        {
            GameManager.ComboCount = 0;
            AxeHasBeenHit();
        }
    }

    void OnTriggerEnter (Collider thing)
    {//手雷碰撞器检测碰撞
        // Sticks only on a clean approach: not out of bounds, not already secured and not knocked
        // away.
        if (thing.tag == "PrepareHitAngle" && OutOfArea == false && FixMeHere == false && ExludeTargets == false)
        {
            HitSomething = true;
            ShowHitZ = thing.gameObject.transform.position.z;

            gameObject.transform.position = transform.position;
            LaunchAngle = gameObject.transform.eulerAngles;
            // Kinematic so physics stops moving it while it waits to be secured.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            if (thing.gameObject.GetComponent<CheckForAxe>() != null)
            {
                // If the trigger has both checker components, the CheckForBadAxe parent below wins
                // because it is assigned last.
                TargetBoard = thing.gameObject.GetComponent<CheckForAxe>().StickParent.transform;
            }
            if (thing.gameObject.GetComponent<CheckForBadAxe>() != null)
            {
                TargetBoard = thing.gameObject.GetComponent<CheckForBadAxe>().StickParent.transform;
            }
            transform.parent = TargetBoard;
            // After parenting to TargetBoard, transform.root is the top object of the board's
            // hierarchy, so the weapon ends up a child of that top object.
            transform.parent = transform.root;
            StabbedTarget = true;
            HitThis = thing.gameObject;

            // The 0.06 second delay leaves a window in which an axe collision can set ReverseSpin
            // and cancel securing.
            StartCoroutine(SecureInPlace());

        }
        if (thing.tag == "OutOfArea" && FixMeHere == false)
        {
            OutOfArea = true;
            GameManager.ComboCount = 0;
        }
        if (thing.tag == "Ring0" && StabbedTarget && FixMeHere == false)
        {
            HitRing0 = true;
        }
        if (thing.tag == "Ring1" && StabbedTarget && FixMeHere == false)
        {
            HitRing1 = true;
        }
        if (thing.tag == "Ring2" && StabbedTarget && FixMeHere == false)
        {
            HitRing2 = true;
        }
        if (thing.tag == "Ring3" && StabbedTarget && FixMeHere == false)
        {
            HitRing3 = true;
        }
        if (thing.tag == "Ring4" && StabbedTarget && FixMeHere == false)
        {
            HitRing4 = true;
        }
        if (thing.tag == "Wood" && StabbedTarget && FixMeHere == false)
        {
            Instantiate(WoodHitPrefab, SpawnFxPoint.transform.position, SuccessFullHitPrefab.transform.rotation);
        }
    }

    void AxeHasBeenHit ()
    {//击中手雷
        // Only a weapon that is not yet secured can be knocked away.
        if (Secured == false)
        {//固定位置为 false 发射过程中
            transform.parent = null;//设置为根对象
            ReverseSpin = true;//开启反向旋转
            HitSomething = true;
            // Made dynamic again, then pushed along its own left and down axes so it falls off the
            // board.
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            gameObject.GetComponent<Rigidbody>().AddForce(-transform.right * 100);//向左施力
            gameObject.GetComponent<Rigidbody>().AddForce(-transform.up * 150);//向下施力
            ExludeTargets = true;
            Instantiate(BadAxeHitPrefab, SpawnFxPoint.transform.position, SuccessFullHitPrefab.transform.rotation);//未命中效果
            // Turning every box collider into a trigger lets it fall through other objects instead
            // of colliding again.
            foreach (BoxCollider thing in gameObject.GetComponents<BoxCollider>())
            {
                thing.isTrigger = true;
            }
        }
    }
    void GiveHitPoints ()
    {//得到击中分数

        // Skipped entirely if another axe was hit, so such a throw earns nothing.
        if (ScoreOnce == 0 && AnotherAxeHit == false)
        {//击中目标数为零且没击中别的手雷 

            // Set before the ring checks, so a flag pattern that matches none of them (for example
            // Ring0 set but Ring1 not) still uses up the single scoring chance.
            ScoreOnce = 1;
            // Centre hit: 20 points in boss double-damage mode, else 10, plus 50 challenge points.
            if (HitRing0 == true && HitRing1 == true && HitRing2 == true && HitRing3 == true && HitRing4 == true)
            {
                if (ABManager.BossDoubleDamageMode)
                {
                    GameManager.FreshTargetScore += 20;
                    GameManager.Score += 20;
                }
                else
                {
                    GameManager.FreshTargetScore += 10;//10分
                    GameManager.Score += 10;
                }
                if (ChallengeSettings.ExactScoreModeGlobal == true)
                {
                    ChallengeSettings.ChallengeScore += 50;
                }
            }//击中中心
            // Band scoring: each band adds 10, and challenge points fall by band (20, 10, 5, 1).
            // Each test checks all five flags, so at most one matches.
            if (HitRing0 == false && HitRing1 == true && HitRing2 == true && HitRing3 == true && HitRing4 == true)
            {
                GameManager.FreshTargetScore += 10;//10分
                GameManager.Score += 10;

                if (GameManager.BossGenerated == true)
                {
                    // Needs a GameManager on the object named Canvas. The margin is taken after
                    // the 10 points are added: with a target of 50 and 40 scored, the margin is 10
                    // and the bonus applies.
                    int TargetMargin = GameObject.Find("Canvas").GetComponent<GameManager>().TargetScoreToGet - GameManager.FreshTargetScore;
                    // && binds tighter than ||, so the bonus needs slow-mo last-boss mode together
                    // with either no axes left this round or a margin of 10 or less.
                    if (ABManager.SlowMoLastBossMode == true && AxeManager.AxesThisRound == 0 || ABManager.SlowMoLastBossMode == true && TargetMargin <= 10)
                    {//慢动作中击中
                        GameManager.FreshTargetScore += 10;//10分
                        GameManager.Score += 10;
                    }
                }




                if (ChallengeSettings.ExactScoreModeGlobal == true)
                {
                    ChallengeSettings.ChallengeScore += 20;
                }
            }
            if (HitRing0 == false && HitRing1 == false && HitRing2 == true && HitRing3 == true && HitRing4 == true)
            {
                GameManager.FreshTargetScore += 10;//10分
                GameManager.Score += 10;

                if (GameManager.BossGenerated == true)
                {
                    int TargetMargin = GameObject.Find("Canvas").GetComponent<GameManager>().TargetScoreToGet - GameManager.FreshTargetScore;
                    if (ABManager.SlowMoLastBossMode == true && AxeManager.AxesThisRound == 0 || ABManager.SlowMoLastBossMode == true && TargetMargin <= 10)
                    {//慢动作中击中
                        GameManager.FreshTargetScore += 10;//10分
                        GameManager.Score += 10;
                    }
                }



                if (ChallengeSettings.ExactScoreModeGlobal == true)
                {
                    ChallengeSettings.ChallengeScore += 10;
                }
            }
            if (HitRing0 == false && HitRing1 == false && HitRing2 == false && HitRing3 == true && HitRing4 == true)
            {
                GameManager.FreshTargetScore += 10;//10分
                GameManager.Score += 10;

                if (GameManager.BossGenerated == true)
                {
                    int TargetMargin = GameObject.Find("Canvas").GetComponent<GameManager>().TargetScoreToGet - GameManager.FreshTargetScore;
                    if (ABManager.SlowMoLastBossMode == true && AxeManager.AxesThisRound == 0 || ABManager.SlowMoLastBossMode == true && TargetMargin <= 10)
                    {//慢动作中击中
                        GameManager.FreshTargetScore += 10;//10分
                        GameManager.Score += 10;
                    }
                }


                if (ChallengeSettings.ExactScoreModeGlobal == true)
                {
                    ChallengeSettings.ChallengeScore += 5;
                }
            }
            if (HitRing0 == false && HitRing1 == false && HitRing2 == false && HitRing3 == false && HitRing4 == true)
            {
                GameManager.FreshTargetScore += 10;//10分
                GameManager.Score += 10;

                if (GameManager.BossGenerated == true)
                {
                    int TargetMargin = GameObject.Find("Canvas").GetComponent<GameManager>().TargetScoreToGet - GameManager.FreshTargetScore;
                    if (ABManager.SlowMoLastBossMode == true && AxeManager.AxesThisRound == 0 || ABManager.SlowMoLastBossMode == true && TargetMargin <= 10)
                    {//慢动作中击中
                        GameManager.FreshTargetScore += 10;//10分
                        GameManager.Score += 10;
                    }
                }





                if (ChallengeSettings.ExactScoreModeGlobal == true)
                {
                    ChallengeSettings.ChallengeScore++;
                }
            }
            // Runs whenever scoring is allowed, even if no ring combination matched. During a boss
            // with no axes left and the score not past the target, it grants one axe and spawns
            // the +1 marker 2 units above at z 10.28.
            if (GameManager.BossGenerated == true && AxeManager.AxesThisRound == 0 && GameManager.FreshTargetScore <= GameObject.Find("Canvas").GetComponent<GameManager>().TargetScoreToGet)
            {
                AxeManager.AxesThisRound++;
                GameManager.GotExtraAxe = true;
                Instantiate(GameManager.PlusOneAxe, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2, 10.28f), GameManager.PlusOneAxe.transform.rotation);
            }



        }
    }

    System.Collections.IEnumerator SecureInPlace ()
    {
        yield return new WaitForSeconds (0.06f);
        // A weapon knocked away during the delay has ReverseSpin set and is never secured.
        if (ReverseSpin == false)
        {
            Secured = true;
            FixMeHere = true;
            GameObject Fx = Instantiate (SuccessFullHitPrefab, SpawnFxPoint.transform.position, SuccessFullHitPrefab.transform.rotation);
            // Parented so the hit effect moves with the weapon.
            Fx.transform.parent = gameObject.transform;
            // Tells whichever checker sits on the stuck trigger that it was hit.
            if (HitThis != null && HitThis.GetComponent<CheckForAxe>() != null)
            {
                HitThis.GetComponent<CheckForAxe>().YouHitMe = true;
            }
            if (HitThis != null && HitThis.GetComponent<CheckForBadAxe>() != null)
            {
                HitThis.GetComponent<CheckForBadAxe>().YouHitMe = true;
            }
            // Turns off the colliders on both parts so they stop producing contacts once the
            // weapon is fixed in place.
            foreach (BoxCollider thing in Part1.GetComponents<BoxCollider>())
            {
                thing.enabled = false;
            }//箱型关闭
            foreach (CapsuleCollider thing2 in Part2.GetComponents<CapsuleCollider>())
            {
                thing2.enabled = false;
            }//胶囊关闭
		
		
		
		

            // Far hit: z is set to 9.52 or 9.518728 depending on the weapon, and z rotation to -14
            // degrees; a weapon name not listed keeps its position.
            if (ShowHitZ >= 7.5f)
            {
                if (SelectedWeaponGlobal.AxeSelected == "Axe")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.52f);
                    // Reuses the y angle saved at detach, so the stuck weapon keeps its sideways
                    // heading.
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "NinjaStar")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.52f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "WesternSword")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.52f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "ButterflyKnife")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.518728f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Pen")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.518728f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Boomerang")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.518728f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Crowbar")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.518728f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Katana")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.518728f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Machete")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.518728f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "KitchenKnife")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.518728f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Scissor")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.518728f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "ChainsawBlade")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 9.52f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
            }
            // Near hit: the weapon is lowered 0.1 and set to z 7.5 for Axe, NinjaStar and
            // ChainsawBlade, 6.6 for WesternSword and 6.5 for the rest; with ShowHitZ 7 an Axe
            // goes to z 7.5.
            if (ShowHitZ < 7.5f)
            {
                if (SelectedWeaponGlobal.AxeSelected == "Axe")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 7.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "NinjaStar")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 7.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "WesternSword")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 6.6f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "ButterflyKnife")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 6.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Pen")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 6.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Boomerang")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 6.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Crowbar")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 6.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Katana")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 6.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Machete")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 6.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "KitchenKnife")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 6.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "Scissor")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 6.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                if (SelectedWeaponGlobal.AxeSelected == "ChainsawBlade")
                {
                    transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, 7.5f);
                    transform.eulerAngles = new Vector3(transform.rotation.x, MyParentRotation.y, -14);
                }
                
            }

        }

    }
}
