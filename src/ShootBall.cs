/*
 * Turns clicks and touches into thrown projectiles, chosen from the weapon name saved in
 * PlayerPrefs. Start maps that name to a SelectedWeapon index, marks the weapon unlocked and used,
 * takes the matching entries of AxeList and AxeListOnFire, and finds the canvas whose AxeManager
 * counts axes. Each Update raycasts from the cursor, then, by the static flags of ABManager and
 * GameManager, throws on mouse release, on touch end or along a drag-aim line. A throw spawns a
 * copy at this object's position, turns it to the aimed point and pushes it with speed; most paths
 * then decrement AxesThisRound and call RecheckAxes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ShootBall : MonoBehaviour
{


    public static bool ICanShootNow = false;


    /// <summary>
    /// Projectile thrown outside boss rounds and in drag-aim mode; Start replaces any assigned
    /// value with AxeList at the SelectedWeapon index.
    /// </summary>
    public GameObject prefab;
    /// <summary>
    /// Projectile for boss-round throws outside drag-aim mode; Start overwrites any assigned value
    /// with AxeListOnFire at the same index used for prefab.
    /// </summary>
    public GameObject FireAxe;
    /// <summary>
    /// SmokeAxe and FrenzyAxe are used as assigned; Start does not replace them.
    /// </summary>
    public GameObject SmokeAxe;
    public GameObject FrenzyAxe;
    /// <summary>
    /// Object holding the AxeManager that is called after each throw; found by name in Start, and
    /// found again in Update whenever it is null.
    /// </summary>
    public GameObject Canvas;
    /// <summary>
    /// Set when a touch begins over a UI element; while true, the release of touch 0 throws nothing
    /// in double-tap mode, but touch 1 is not tested against it.
    /// </summary>
    public bool DoNotDoThis;
    /// <summary>
    /// In drag-aim mode the release throws toward this object's position rather than toward the
    /// pointer.
    /// </summary>
    public GameObject LastPoint;
    /// <summary>
    /// Indexed by the SelectedWeapon values 1 to 12 set in Start, so it needs at least 13 entries;
    /// if no known name matches, the index is whatever SelectedWeapon already holds, 0 if it was
    /// never saved.
    /// </summary>
    public GameObject[] AxeList;
    public GameObject[] AxeListOnFire;


    /// <summary>
    /// Last point the cursor ray hit; a frame whose ray misses keeps the previous value, and each
    /// thrown projectile is handed this value in SwitchRigidbody.TheRayPositionWhenFired.
    /// </summary>
    public Vector3 RayHitWhere;
    /// <summary>
    /// Static copy of RayHitWhere, refreshed every Update, readable without a reference to this
    /// component.
    /// </summary>
    public static Vector3 GlobalWhereRayHit;


    /// <summary>
    /// Depth from the camera at which the pointer's screen position is converted, so aim points lie
    /// 10 world units in front of the camera by default.
    /// </summary>
    public float distance = 10f;
    /// <summary>
    /// Magnitude of the single AddForce push given to each thrown projectile, in the Rigidbody's
    /// default Force mode.
    /// </summary>
    public float speed = 510f;



    /// <summary>
    /// seeX and seeY are only read here; drag-aim mode scales them into the aim line's yaw and
    /// pitch.
    /// </summary>
    public float seeX;
    public float seeY;
    public GameObject AimLine;
    /// <summary>
    /// Dots shown while the button is held in drag-aim mode and hidden after the throw; each needs
    /// a MeshRenderer.
    /// </summary>
    public GameObject[] AimingDots;

    void Start()
    {
        // When no weapon name is stored, "Axe" is saved as the default.
        if (PlayerPrefs.GetString("CurrentAxeName") == string.Empty)
        {
            PlayerPrefs.SetString("CurrentAxeName", "Axe");
        }

        // Published to the static SelectedWeaponGlobal.AxeSelected before the index is resolved.
        SelectedWeaponGlobal.AxeSelected = PlayerPrefs.GetString("CurrentAxeName");

        // Each known name maps to a fixed SelectedWeapon index, from 1 for Axe to 12 for
        // ChainsawBlade, and sets its Unlocked and Used flags to 1; the names differ, so at most
        // one block runs. For example "Katana" stores 8, so prefab becomes AxeList[8].
        if (SelectedWeaponGlobal.AxeSelected == "Axe")
        {
            PlayerPrefs.SetInt("SelectedWeapon", 1);
            PlayerPrefs.SetInt("AxeUnlocked", 1);
            PlayerPrefs.SetInt("AxeUsed", 1);
        }

        if (SelectedWeaponGlobal.AxeSelected == "NinjaStar")
        {
            PlayerPrefs.SetInt("SelectedWeapon", 2);
            PlayerPrefs.SetInt("NinjaStarUnlocked", 1);
            PlayerPrefs.SetInt("NinjaStarUsed", 1);
        }

        if (SelectedWeaponGlobal.AxeSelected == "WesternSword")
        {
            PlayerPrefs.SetInt("SelectedWeapon", 3);
            PlayerPrefs.SetInt("WesternSwordUnlocked", 1);
            PlayerPrefs.SetInt("WesternSwordUsed", 1);
        }

        if (SelectedWeaponGlobal.AxeSelected == "ButterflyKnife")
        {
            PlayerPrefs.SetInt("SelectedWeapon", 4);
            PlayerPrefs.SetInt("ButterflyKnifeUnlocked", 1);
            PlayerPrefs.SetInt("ButterflyKnifeUsed", 1);
        }

        if (SelectedWeaponGlobal.AxeSelected == "Pen")
        {
            PlayerPrefs.SetInt("SelectedWeapon", 5);
            PlayerPrefs.SetInt("PenUnlocked", 1);
            PlayerPrefs.SetInt("PenUsed", 1);
        }

        if (SelectedWeaponGlobal.AxeSelected == "Boomerang")

        {
            PlayerPrefs.SetInt("SelectedWeapon", 6);
            PlayerPrefs.SetInt("BoomerangUnlocked", 1);
            PlayerPrefs.SetInt("BoomerangUsed", 1);
        }
        if (SelectedWeaponGlobal.AxeSelected == "Crowbar")

        {
            PlayerPrefs.SetInt("SelectedWeapon", 7);
            PlayerPrefs.SetInt("CrowbarUnlocked", 1);
            PlayerPrefs.SetInt("CrowbarUsed", 1);
        }

        if (SelectedWeaponGlobal.AxeSelected == "Katana")

        {
            PlayerPrefs.SetInt("SelectedWeapon", 8);
            PlayerPrefs.SetInt("KatanaUnlocked", 1);
            PlayerPrefs.SetInt("KatanaUsed", 1);
        }

        if (SelectedWeaponGlobal.AxeSelected == "Machete")

        {
            PlayerPrefs.SetInt("SelectedWeapon", 9);
            PlayerPrefs.SetInt("MacheteUnlocked", 1);
            PlayerPrefs.SetInt("MacheteUsed", 1);
        }

        if (SelectedWeaponGlobal.AxeSelected == "KitchenKnife")

        {
            PlayerPrefs.SetInt("SelectedWeapon", 10);
            PlayerPrefs.SetInt("KitchenKnifeUnlocked", 1);
            PlayerPrefs.SetInt("KitchenKnifeUsed", 1);
        }
        if (SelectedWeaponGlobal.AxeSelected == "Scissor")

        {
            PlayerPrefs.SetInt("SelectedWeapon", 11);
            PlayerPrefs.SetInt("ScissorUnlocked", 1);
            PlayerPrefs.SetInt("ScissorUsed", 1);
        }
        if (SelectedWeaponGlobal.AxeSelected == "ChainsawBlade")

        {
            PlayerPrefs.SetInt("SelectedWeapon", 12);
            PlayerPrefs.SetInt("ChainsawBladeUnlocked", 1);
            PlayerPrefs.SetInt("ChainsawBladeUsed", 1);
        }



        // Outside challenge mode, or in the "TheGame" scene, the canvas is the object named
        // "Canvas"; in challenge mode in any other scene, the next block uses "ChallengeCanvas".
        if (!ABManager.ChallengeMode || SceneManager.GetActiveScene().name == "TheGame")
        {
            Canvas = GameObject.Find("Canvas");

        }

        if (ABManager.ChallengeMode)
        {
            if (SceneManager.GetActiveScene().name != "TheGame")
            {
                Canvas = GameObject.Find("ChallengeCanvas");
            }

        }



        // Both lists are read at the same index, so AxeList and AxeListOnFire must keep the same
        // weapon order.
        prefab = AxeList[PlayerPrefs.GetInt("SelectedWeapon")];

        FireAxe = AxeListOnFire[PlayerPrefs.GetInt("SelectedWeapon")];

    }


    void Update()
    {

        // Only the start of touch 0 is classified; the flag keeps its value until the next touch
        // begins.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    DoNotDoThis = true;
                }
            
                else
                {
                    DoNotDoThis = false;
                  
                }
            }
        }



        // This fallback chooses by ChallengeMode alone, without the scene-name test that Start
        // applies.
        if (Canvas == null)
        {
            if (!ABManager.ChallengeMode)
            {
                Canvas = GameObject.Find("Canvas");
              
            }

            if (ABManager.ChallengeMode)
            {
                Canvas = GameObject.Find("ChallengeCanvas");
            }
        }




        RaycastHit hit;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Only a hit updates RayHitWhere; a miss leaves the previous point in place.
        if (Physics.Raycast(ray, out hit))
        {
            RayHitWhere = hit.point;

        }

        GlobalWhereRayHit = RayHitWhere;



        // Outside drag-aim mode, throws go toward the pointer; whether a boss round is running
        // decides the projectile and whether UnlimitedAxes is honoured.
        if (ABManager.DragAimMode == false)
        {
            // In a non-boss round the mouse path runs only when DoubleTapAxes is false and the
            // touch paths only when it is true, so they never both fire in one frame.
            if (GameManager.BossGenerated == false)
            {
                //------------------------------NORMAL
                if (!EventSystem.current.IsPointerOverGameObject() && Input.GetMouseButtonUp(0) && AxeManager.AxesThisRound > 0 && !GameManager.LevelPassed && !GameManager.AxeStop && ABManager.DoubleTapAxes == false)
                {
                    // The pointer's screen x and y with z set to distance give the world point the
                    // projectile is aimed at.
                    Vector3 clampedPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
                    clampedPos = Camera.main.ScreenToWorldPoint(clampedPos);


                    // The variant depends on PerfectHit1 and FrenzyMode: frenzy throws the
                    // frenzy axe, a perfect streak the smoke axe, else the selected weapon.
                    if (GameManager.FrenzyMode == true)
                    {
                        GameObject ball = Instantiate(FrenzyAxe, transform.position, FrenzyAxe.transform.rotation);
                        // LookAt must run before AddForce, since the force is taken along the
                        // freshly turned forward axis.
                        ball.transform.LookAt(clampedPos);
                        ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                        // Child 0 of each projectile must carry a SwitchRigidbody, otherwise
                        // GetComponent returns null and this assignment throws.
                        ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                    }

                    if (GameManager.PerfectHit1 == true && GameManager.FrenzyMode == false)
                    {
                        GameObject ball = Instantiate(SmokeAxe, transform.position, SmokeAxe.transform.rotation);
                        ball.transform.LookAt(clampedPos);
                        ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                        ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                    }

                    if (GameManager.PerfectHit1 == false && GameManager.FrenzyMode == false) {
                        GameObject ball = Instantiate(prefab, transform.position, prefab.transform.rotation);
                        ball.transform.LookAt(clampedPos);
                        ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                        ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                    }

                    // The count drops by one whichever variant was thrown; non-boss rounds do not
                    // consult UnlimitedAxes.
                    AxeManager.AxesThisRound--;
                    Canvas.GetComponent<AxeManager>().RecheckAxes();


                    // Set on the first successful throw and never cleared here.
                    if (!GameManager.FirstAxeThrown)
                    {
                        GameManager.FirstAxeThrown = true;
                    }
                }

                //------------------------------MOBILE
                if (ABManager.DoubleTapAxes)
                {

                    // Touch 0 is skipped if it began over UI, as recorded in DoNotDoThis at the
                    // top of Update.
                    if (DoNotDoThis == false)
                    {
                        // A throw happens on the frame touch 0 lifts, provided an axe remains and
                        // the level is neither passed nor stopped.
                        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && AxeManager.AxesThisRound > 0 && !GameManager.LevelPassed && !GameManager.AxeStop && ABManager.DoubleTapAxes == true)
                        {
                            Vector3 clampedPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, distance);
                            clampedPos = Camera.main.ScreenToWorldPoint(clampedPos);


                            if (GameManager.FrenzyMode == true)
                            {
                                GameObject ball = Instantiate(FrenzyAxe, transform.position, FrenzyAxe.transform.rotation);
                                ball.transform.LookAt(clampedPos);
                                ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                                ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                            }

                            if (GameManager.PerfectHit1 == true && GameManager.FrenzyMode == false)
                            {
                                GameObject ball = Instantiate(SmokeAxe, transform.position, SmokeAxe.transform.rotation);
                                ball.transform.LookAt(clampedPos);
                                ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                                ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                            }

                            if (GameManager.PerfectHit1 == false && GameManager.FrenzyMode == false)
                            {
                                GameObject ball = Instantiate(prefab, transform.position, prefab.transform.rotation);
                                ball.transform.LookAt(clampedPos);
                                ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                                ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                            }

                            
                            AxeManager.AxesThisRound--;
                            Canvas.GetComponent<AxeManager>().RecheckAxes();


                            if (!GameManager.FirstAxeThrown)
                            {
                                GameManager.FirstAxeThrown = true;
                            }
                        }
                      
                    }

                    // Touch 1 needs more than one axe and is tested after touch 0's throw, so both
                    // lifting in one frame throw twice only from 3 axes: touch 0 leaves 2, then 2
                    // > 1 lets touch 1 throw, leaving 1. From 2 axes, touch 0 leaves 1 and touch 1
                    // is refused.
                    if (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Ended && AxeManager.AxesThisRound > 1 && !GameManager.LevelPassed && !GameManager.AxeStop && ABManager.DoubleTapAxes == true)
                    {
                        Vector3 clampedPos = new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, distance);
                        clampedPos = Camera.main.ScreenToWorldPoint(clampedPos);

                        if (GameManager.FrenzyMode == true)
                        {
                            GameObject ball = Instantiate(FrenzyAxe, transform.position, FrenzyAxe.transform.rotation);
                            ball.transform.LookAt(clampedPos);
                            ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                            ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                        }


                        if (GameManager.PerfectHit1 == true && GameManager.FrenzyMode == false)
                        {
                            GameObject ball = Instantiate(SmokeAxe, transform.position, SmokeAxe.transform.rotation);
                            ball.transform.LookAt(clampedPos);
                            ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                            ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                        }


                        if (GameManager.PerfectHit1 == false && GameManager.FrenzyMode == false)
                        {
                            GameObject ball = Instantiate(prefab, transform.position, prefab.transform.rotation);
                            ball.transform.LookAt(clampedPos);
                            ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                            ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                        }

                        AxeManager.AxesThisRound--;
                        Canvas.GetComponent<AxeManager>().RecheckAxes();

                        if (!GameManager.FirstAxeThrown)
                        {
                            GameManager.FirstAxeThrown = true;
                        }
                    }


                }




            }
            //BOSS NORMAL
            if (GameManager.BossGenerated)
            {
                // Boss rounds throw FireAxe whatever FrenzyMode or PerfectHit1 hold.
                if (!EventSystem.current.IsPointerOverGameObject() && Input.GetMouseButtonUp(0) && AxeManager.AxesThisRound > 0 && !GameManager.LevelPassed && !GameManager.AxeStop && ABManager.DoubleTapAxes == false && ABManager.DoubleTapAxes == false)
                {
                    //NON MOBILE
                    Vector3 clampedPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
                    clampedPos = Camera.main.ScreenToWorldPoint(clampedPos);

                    GameObject ball = Instantiate(FireAxe, transform.position, FireAxe.transform.rotation);
                    ball.transform.LookAt(clampedPos);
                    ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                    ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                    // With UnlimitedAxes the count stays unchanged, yet RecheckAxes is still
                    // called.
                    if (GameManager.UnlimitedAxes == false)
                    {
                        AxeManager.AxesThisRound--;
                    }
                    Canvas.GetComponent<AxeManager>().RecheckAxes();


                    if (!GameManager.FirstAxeThrown)
                    {
                        GameManager.FirstAxeThrown = true;
                    }

                    // When the margin TargetScoreToGet minus FreshTargetScore is 20 or less, time
                    // runs at half speed; for example 100 − 85 = 15 gives Time.timeScale 0.5. The
                    // GameManager is read from the object named "Canvas", not from the Canvas
                    // field.
                    if (ABManager.SlowMoLastBossMode == true)
                    {
                        int TargetMargin = GameObject.Find("Canvas").GetComponent<GameManager>().TargetScoreToGet - GameManager.FreshTargetScore;
                        if (TargetMargin <= 20)
                        {
                            Time.timeScale = .5f;
                        }
                    }
                }


                // Same touch rules as the non-boss branch: touch 0 is gated by DoNotDoThis, and
                // touch 1 needs more than one axe.
                if (ABManager.DoubleTapAxes == true)
                {

                    if (DoNotDoThis == false)
                    {
                        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && AxeManager.AxesThisRound > 0 && !GameManager.LevelPassed && !GameManager.AxeStop && ABManager.DoubleTapAxes == true && ABManager.DoubleTapAxes == true)
                        {
                            Vector3 clampedPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, distance);
                            clampedPos = Camera.main.ScreenToWorldPoint(clampedPos);

                            GameObject ball = Instantiate(FireAxe, transform.position, FireAxe.transform.rotation);
                            ball.transform.LookAt(clampedPos);
                            ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                            ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                            if (GameManager.UnlimitedAxes == false)
                            {
                                AxeManager.AxesThisRound--;
                            }
                            Canvas.GetComponent<AxeManager>().RecheckAxes();


                            if (!GameManager.FirstAxeThrown)
                            {
                                GameManager.FirstAxeThrown = true;
                            }

                            if (ABManager.SlowMoLastBossMode == true)
                            {
                                int TargetMargin = GameObject.Find("Canvas").GetComponent<GameManager>().TargetScoreToGet - GameManager.FreshTargetScore;
                                if (TargetMargin <= 20)
                                {
                                    Time.timeScale = .5f;
                                }
                            }
                        }


                    }

                    // With UnlimitedAxes the count never drops, so touches 0 and 1 lifting
                    // together both throw from just 2 axes; from 1 axe only touch 0 throws.
                    if (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Ended && AxeManager.AxesThisRound > 1 && !GameManager.LevelPassed && !GameManager.AxeStop && ABManager.DoubleTapAxes == true && ABManager.DoubleTapAxes == true)
                    {
                        Vector3 clampedPos = new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, distance);
                        clampedPos = Camera.main.ScreenToWorldPoint(clampedPos);

                        GameObject ball = Instantiate(FireAxe, transform.position, FireAxe.transform.rotation);
                        ball.transform.LookAt(clampedPos);
                        ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                        ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;
                        if (GameManager.UnlimitedAxes == false)
                        {
                            AxeManager.AxesThisRound--;
                        }
                        Canvas.GetComponent<AxeManager>().RecheckAxes();


                        if (!GameManager.FirstAxeThrown)
                        {
                            GameManager.FirstAxeThrown = true;
                        }

                        if (ABManager.SlowMoLastBossMode == true)
                        {
                            int TargetMargin = GameObject.Find("Canvas").GetComponent<GameManager>().TargetScoreToGet - GameManager.FreshTargetScore;
                            if (TargetMargin <= 20)
                            {
                                Time.timeScale = .5f;
                            }
                        }
                    }


                }






            }
        }

        // Drag-aim mode throws the selected weapon's prefab whatever the boss, frenzy or
        // perfect-hit state.
        if (ABManager.DragAimMode == true)
        {
            if (Input.GetMouseButtonUp(0) && AxeManager.AxesThisRound > 0 && !GameManager.LevelPassed && !GameManager.AxeStop)
            {
                // The target is LastPoint's world position; here the pointer only affects
                // RayHitWhere.
                Vector3 clampedPos = LastPoint.transform.position;

                GameObject ball = Instantiate(prefab, transform.position, prefab.transform.rotation);
                ball.transform.LookAt(clampedPos);
                ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * speed);
                ball.transform.GetChild(0).GetComponent<SwitchRigidbody>().TheRayPositionWhenFired = RayHitWhere;

                AxeManager.AxesThisRound--;
                Canvas.GetComponent<AxeManager>().RecheckAxes();


           
                // Dots are hidden after the throw; the held-button block below shows them again
                // while the button is down.
                for (int i = 0; i < AimingDots.Length; i++)
                {
                    AimingDots[i].GetComponent<MeshRenderer>().enabled = false;
                }
            }


            // While the button is held with axes left, the dots show and AimLine turns each frame;
            // for example seeX 1 and seeY 2 give Euler angles (50, 17, z).
            if (Input.GetMouseButton(0) && AxeManager.AxesThisRound > 0 && !GameManager.LevelPassed  && !GameManager.AxeStop)
            {
                for (int i = 0; i < AimingDots.Length; i++)
                {
                    AimingDots[i].GetComponent<MeshRenderer>().enabled = true;
                }
               
               
                // Screen-space inputs are scaled into pitch and yaw; the roll is kept.
                AimLine.transform.eulerAngles = new Vector3(seeY * 25, seeX * 17, AimLine.transform.eulerAngles.z);
            }




        }




        // Runs every frame outside challenges: once the margin exceeds 20, for example 100 − 70 =
        // 30, Time.timeScale returns to 1. Only the boss throw paths lower it, so a margin of 20
        // or less leaves the current scale as it is.
        if (ABManager.SlowMoLastBossMode == true && ChallengeSettings.InAChallenge == false)
        {
            int TargetMargin = GameObject.Find("Canvas").GetComponent<GameManager>().TargetScoreToGet - GameManager.FreshTargetScore;
            if (TargetMargin > 20)
            {
                Time.timeScale = 1f;
            }

        }


    }



}
