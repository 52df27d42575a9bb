/*
 * Checks scene pieces one at a time in an empty scene, and then checks some of them again on game
 * boards. Each test starts with a reset session, builds its pieces through Piece or
 * EngineHost.Build, and then advances time with "wait" commands through Session.Do. After the
 * waits it reads transforms, colours, physics values, PlayerPrefs and logs. Assertions mostly use
 * the Near tolerances, because frame steps make exact values drift. The tests share Session's
 * static state, so every test calls Session.Start first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Scene pieces built on their own in an empty scene and run over frames, then on the game's boards.</summary>
    public class PiecesTests
    {
        /// <summary>A started session in an empty scene, one frame in (Time.time is only set by a frame).</summary>
        static void EmptyScene()
        {
            Session.Start();
            Session.Do("scene Pieces", "wait 0.0167");
        }

        static void WaitUntil(float time)
        {
            // Sends the gap between the target time and the current Time.time as a wait. For
            // example, at 0.0167 s, WaitUntil(1) sends "wait 0.9833". The invariant culture keeps
            // the decimal point a dot on every locale.
            Session.Do("wait " + (time - Time.time).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Creates a GameObject with the extra component types in `more`, adds T and runs setup on
        /// it inside EngineHost.Build. The returned piece is the one the callback assigned, so
        /// Build has to run the callback before it returns, or the method returns null.
        /// </summary>
        static T Piece<T>(string name, Action<T> setup = null, params Type[] more) where T : Component
        {
            T piece = null;
            EngineHost.Build(() =>
            {
                GameObject go = new GameObject(name, more);
                piece = go.AddComponent<T>();
                setup?.Invoke(piece);
            });
            return piece;
        }

        static void Near(float expected, float actual, float within = 0.02f)
        {
            // The range includes both ends, so Near(0.5f, x) passes for any x from 0.48 to 0.52.
            Assert.InRange(actual, expected - within, expected + within);
        }

        static void Near(Vector3 expected, Vector3 actual)
        {
            // Passes when the two points are less than 0.01 apart, and the failure message shows
            // both vectors.
            Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + " but was " + actual);
        }

        [Fact]
        public void TargetsSpinAndTheChangerSlowsThenTurnsBack()
        {
            EmptyScene();
            SpinTargetNormal normal = Piece<SpinTargetNormal>("Normal", s => s.SpinSpeed = 60f);
            SpinTargetChanger changer = Piece<SpinTargetChanger>("Changer");
            Session.Do("wait 0.25");
            Assert.True(changer.CountingDown && changer.DirectionNormal);
            Assert.InRange(changer.NewSpeed, 1f, 2f);
            // At 60 degrees a second for 0.25 s the piece turns 15 degrees, and eulerAngles
            // reports that clockwise turn as 345.
            Near(345f, normal.transform.eulerAngles.z, 1f);

            int frames = 0;
            // Steps one frame at a time until the changer reverses. The cap of 60 frames ends the
            // loop if it never does.
            for (; changer.DirectionNormal && frames < 60; frames++)
            {
                Session.Do("wait 0.0167");
            }
            Assert.InRange(frames, 10, 20);
            float turned = changer.transform.eulerAngles.z;
            Session.Do("wait 0.2");
            Assert.False(changer.DirectionNormal || changer.CountingDown);
            Assert.InRange(changer.NewSpeed, 0.5f, 2f);
            // Adding 540, taking the remainder by 360 and subtracting 180 wraps the turn into
            // [-180, 180) across the 0/360 seam. For example, 359 then 2 gives 183 % 360 - 180 =
            // 3, a small positive turn after the reversal.
            Assert.InRange((changer.transform.eulerAngles.z - turned + 540f) % 360f - 180f, 0.01f, 5f);
        }

        [Fact]
        public void PlatformsPingPongAndSwingersSwing()
        {
            EmptyScene();
            MovingPlatform platform = Piece<MovingPlatform>("Platform", p => { p.Forward = false; p.Right = true; p.SecondsForJourney = 1f; });
            MovingPlatformBoss boss = Piece<MovingPlatformBoss>("Boss", p =>
            {
                p.transform.position = new Vector3(1f, 3f, 0f);
                p.Forward = false;
                p.Up = true;
                p.SecondsForJourney = 2f;
            });
            Swingers swing = Piece<Swingers>("Swing", s => s.to = new Vector3(0f, 0f, 90f));
            WaitUntil(1f);
            // The pieces move themselves to z 11.09 whatever z they start at (the boss starts at z
            // 0). After 1 s of a 1 s journey the platform has gone 2 to the right.
            Near(new Vector3(2f, 0f, 11.09f), platform.transform.position);
            Near(new Vector3(1f, 4f, 11.09f), boss.transform.position);
            // The swinger is compared against this formula with a looser tolerance of 0.5 degrees.
            Near(45f * (Mathf.Sin(59f / 6f) + 1f), swing.transform.eulerAngles.z, 0.5f);
            WaitUntil(2f);
            Near(new Vector3(0f, 0f, 11.09f), platform.transform.position);
            // The boss's journey takes 2 s, and it has climbed one unit a second from y 3.
            Near(new Vector3(1f, 5f, 11.09f), boss.transform.position);

            // In the game: a sliding board and a boss that moves up and down.
            GameTests.Open(progress: 2, seed: 38);
            // On this progress and seed the target board carries a MovingPlatform, and one second
            // later its target has moved more than 0.3 in x.
            Assert.NotNull(GameManager.Instance.CurrentTargetBoard.GetComponent<MovingPlatform>());
            Vector3 target = GameTests.Target();
            Session.Do("wait 1");
            Assert.True(Mathf.Abs(GameTests.Target().x - target.x) > 0.3f);
            GameTests.Open(progress: 4, round: 9);
            Vector3 centre = GameTests.BossCentre();
            Session.Do("wait 2");
            Assert.True(Mathf.Abs(GameTests.BossCentre().y - centre.y) > 0.1f);
        }

        [Fact]
        public void StayStillHoldsItsPlaceAndDumpKidsLetsChildrenGo()
        {
            EmptyScene();
            StayStill still = Piece<StayStill>("Still", s =>
            {
                s.transform.position = new Vector3(1f, 2f, 3f);
                // The velocity would carry the body to the right. The assertion below expects
                // StayStill to hold it at (1, 2, 3) anyway.
                s.GetComponent<Rigidbody>().velocity = Vector3.right;
            }, typeof(Rigidbody));
            Transform child = null;
            DumpKids parent = Piece<DumpKids>("Parent", d =>
            {
                child = new GameObject("Kid").transform;
                child.SetParent(d.transform, false);
                // The array holds the real child and a null entry, and the child is still expected
                // to be released.
                d.myChildObject = new[] { child, null };
            });
            Session.Do("wait 0.5");
            Near(new Vector3(1f, 2f, 3f), still.transform.position);
            Assert.Null(child.parent);
            parent.transform.position = new Vector3(5f, 0f, 0f);
            // The child stays at the world origin after its former parent moves to x 5, which
            // shows it is no longer attached.
            Near(Vector3.zero, child.position);
        }

        [Fact]
        public void ReturningAxeStopsOnItsPointAndFruitStopsSpinningWhenHit()
        {
            EmptyScene();
            SpinReturn back = null;
            SpinFruit fruit = null;
            GameObject stick = null;
            EngineHost.Build(() =>
            {
                // These named and tagged objects are what SpinReturn and SpinFruit use in this
                // scene: the return point, the board and the hit angle.
                new GameObject("AxeBackPoint").transform.position = new Vector3(0f, -4f, 3f);
                new GameObject("Board").tag = "TargetParent";
                new GameObject("HitAngle");
                back = new GameObject("Back", typeof(SpinReturn)).GetComponent<SpinReturn>();
                back.transform.position = new Vector3(0f, 0f, 10f);
                back.Movespeed = 12f;
                GameObject thrown = new GameObject("Fruit", typeof(Rigidbody), typeof(BoxCollider), typeof(SwitchRigidbody), typeof(SpinFruit));
                thrown.GetComponent<Rigidbody>().isKinematic = true;
                thrown.GetComponent<SwitchRigidbody>().SpinSpeed = 0f;
                // The fruit is kinematic with no spin of its own from SwitchRigidbody, so any
                // rotation comes from SpinFruit's speed of 90.
                thrown.GetComponent<SwitchRigidbody>().Holder = new GameObject("Holder", typeof(Rigidbody));
                fruit = thrown.GetComponent<SpinFruit>();
                fruit.speed = 90f;
                stick = new GameObject("Stick", typeof(BoxCollider));
                // The stick starts 10 units up, away from the fruit, and touches it only when it
                // is moved onto the fruit below.
                stick.transform.position = new Vector3(0f, 10f, 0f);
            });
            Session.Do("wait 0.5");
            // The return point is √(16 + 49) ≈ 8.06 from the start, and at speed 12 only about 6
            // units are covered in 0.5 s, so the axe is still travelling.
            Assert.True((back.transform.position - new Vector3(0f, -4f, 3f)).magnitude > 0.1f);
            Quaternion spinning = fruit.transform.rotation;
            Session.Do("wait 0.1");
            Assert.NotEqual(spinning, fruit.transform.rotation);

            // Putting the stick's collider over the fruit counts as the hit. After the hit the
            // fruit's rotation must not change.
            stick.transform.position = fruit.transform.position;
            Session.Do("wait 0.1");
            Quaternion stopped = fruit.transform.rotation;
            Session.Do("wait 0.5");
            Assert.Equal(stopped, fruit.transform.rotation);
            // By about 1.2 s the axe could cover about 14 units, well past 8.06, and it must sit
            // exactly on the return point rather than overshoot.
            Assert.Equal(new Vector3(0f, -4f, 3f), back.transform.position);
        }

        [Fact]
        public void ShakesRestWhereTheyStartedAndAHitBoardFalls()
        {
            EmptyScene();
            WoodShake wood = Piece<WoodShake>("Wood", w =>
            {
                w.transform.position = new Vector3(0f, 1f, 11f);
                // The wood is a trigger, so the axe placed on it below overlaps it without a
                // physics push.
                w.GetComponent<BoxCollider>().isTrigger = true;
            }, typeof(BoxCollider));
            CamShake cam = Piece<CamShake>("Cam", c => c.transform.position = new Vector3(0f, 1f, -10f));
            FallDown fall = Piece<FallDown>("Stick");
            Session.Do("wait 0.2");
            // FallDown does not move until IamHit is set.
            Near(Vector3.zero, fall.transform.position);

            EngineHost.Build(() =>
            {
                GameObject axe = new GameObject("Axe", typeof(Rigidbody), typeof(BoxCollider));
                axe.tag = "Axe";
                axe.GetComponent<Rigidbody>().useGravity = false;
                // An "Axe"-tagged body with gravity off, placed inside the wood's trigger, is what
                // sets the wood shaking.
                axe.transform.position = wood.transform.position;
            });
            cam.Shake = true;
            fall.IamHit = true;
            Session.Do("wait 0.25");
            Assert.NotEqual(new Vector3(0f, 1f, -10f), cam.transform.position);
            Assert.NotEqual(new Vector3(0f, 1f, 11f), wood.transform.position);
            // The shake moves the wood in x and y only, and its depth stays at 11.
            Assert.Equal(11f, wood.transform.position.z);
            Session.Do("wait 0.75");
            // After one second both shakes have ended exactly where they began, and CamShake has
            // cleared its own flag.
            Assert.Equal(new Vector3(0f, 1f, -10f), cam.transform.position);
            Assert.False(cam.Shake);
            Assert.Equal(new Vector3(0f, 1f, 11f), wood.transform.position);
            // The hit board has dropped to about y -9 from the origin in that second.
            Near(-9f, fall.transform.position.y, 0.2f);
        }

        [Fact]
        public void ExplosionPushesSlicesOnlyAndIsGoneAfterAThirdOfASecond()
        {
            EmptyScene();
            Rigidbody slice = null;
            Rigidbody other = null;
            ExplodePlayer smash = Piece<ExplodePlayer>("Smash", e =>
            {
                slice = new GameObject("Slice", typeof(BoxCollider), typeof(Rigidbody)).GetComponent<Rigidbody>();
                slice.tag = "Slice";
                slice.transform.SetParent(e.transform, false);
                // The slice is a child one unit to the right of the explosion. The untagged body
                // sits one unit to the left, as a control that must not be pushed.
                slice.transform.localPosition = new Vector3(1f, 0f, 0f);
                other = new GameObject("Other", typeof(BoxCollider), typeof(Rigidbody)).GetComponent<Rigidbody>();
                other.transform.position = new Vector3(-1f, 0f, 0f);
                slice.useGravity = other.useGravity = false;
            });
            Session.Do("wait 0.1");
            Assert.True(slice.velocity.x > 0f && slice.velocity.y > 0f);
            // Only "Slice"-tagged bodies get a push, so the untagged one stays at rest.
            Assert.Equal(Vector3.zero, other.velocity);
            Assert.NotNull(Session.Find("Smash"));
            Session.Do("wait 0.25");
            // By 0.35 s the explosion object is gone, and its child slice goes with it.
            Assert.Null(Session.Find("Smash"));
            Assert.Null(Session.Find("Slice"));
        }

        [Fact]
        public void FadesReachHalfwayAtHalfTheirTimeThenFreeze()
        {
            EmptyScene();
            Func<Color>[] alphas = new Func<Color>[5];
            Action<Color>[] paint = new Action<Color>[5];
            FadeCanvasGroup group = null;
            EngineHost.Build(() =>
            {
                Image a = new GameObject("A", typeof(Image)).GetComponent<Image>();
                FadeOut f1 = a.gameObject.AddComponent<FadeOut>();
                f1.sprite = a;
                f1.duration = 1f;
                Image b = new GameObject("B", typeof(Image)).GetComponent<Image>();
                FadeOutAgain f2 = b.gameObject.AddComponent<FadeOutAgain>();
                f2.sprite = b;
                f2.duration = 1f;
                Image c = new GameObject("C", typeof(Image)).GetComponent<Image>();
                FadeOutMore f3 = c.gameObject.AddComponent<FadeOutMore>();
                f3.sprite = c;
                f3.duration = 1f;
                SpriteRenderer d = new GameObject("D", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
                FadeOutSprite f4 = d.gameObject.AddComponent<FadeOutSprite>();
                f4.sprite = d;
                f4.duration = 1f;
                Text e = new GameObject("E", typeof(Text)).GetComponent<Text>();
                FadeUIText f5 = e.gameObject.AddComponent<FadeUIText>();
                f5.sprite = e;
                f5.duration = 1f;
                // The getters and setters are built inside Build because the components exist only
                // there. They replace the empty arrays made above.
                alphas = new Func<Color>[] { () => a.color, () => b.color, () => c.color, () => d.color, () => e.color };
                paint = new Action<Color>[] { x => a.color = x, x => b.color = x, x => c.color = x, x => d.color = x, x => e.color = x };
                group = new GameObject("Group", typeof(CanvasGroup)).AddComponent<FadeCanvasGroup>();
                group.sprite = group.GetComponent<CanvasGroup>();
                // The group's range runs from 1 down to 0, so halfway through its 1 s duration it
                // reads 0.5 as well.
                group.minimum = 1f;
                group.maximum = 0f;
                group.duration = 1f;
                group.FadeOut = true;
            });
            Session.Do("wait 0.5");
            foreach (Func<Color> alpha in alphas)
            {
                // Each fade runs over 1 s from full alpha, so at 0.5 s every colour is near alpha
                // 0.5.
                Near(0.5f, alpha().a);
            }
            Near(0.5f, group.sprite.alpha);
            Assert.True(group.gameObject.activeSelf);

            Session.Do("wait 0.55");
            // Just after its duration ends, the group fade turns its own GameObject off.
            Assert.False(group.gameObject.activeSelf);
            foreach (Action<Color> set in paint)
            {
                set(new Color(1f, 1f, 1f, 0.2f));
            }
            Session.Do("wait 0.1");
            foreach (Func<Color> alpha in alphas)
            {
                // After the fades finish they stop writing colours, so a hand-set alpha of 0.2
                // stays exactly 0.2.
                Assert.Equal(0.2f, alpha().a);
            }

            // Enabled again, each fade starts over.
            foreach (string name in new[] { "A", "B", "C", "D", "E" })
            {
                // Turning each object off and on restarts its fade from its own start value, not
                // from the 0.2 left above, so it is back near 0.5 after half a second.
                Session.Find(name).SetActive(false);
                Session.Find(name).SetActive(true);
            }
            Session.Do("wait 0.5");
            foreach (Func<Color> alpha in alphas)
            {
                Near(0.5f, alpha().a);
            }
        }

        [Fact]
        public void OneShotPiecesSetUpOnTheirFirstFrame()
        {
            EmptyScene();
            // WhichLevelShow and RewardMeRandomCoins read these saved values on their first frame.
            PlayerPrefs.SetInt("Progress", 4);
            PlayerPrefs.SetInt("Coins", 10);
            Session.Do("screen 1125 2436");
            // With a 0.5 s delay, the collider is still not a trigger at 0.4 s and is one at 0.6
            // s.
            MeshCollider mesh = Piece<TurnOnTrigger>("Trigger", t => t.Delay = 0.5f, typeof(MeshCollider)).GetComponent<MeshCollider>();
            Text level = Piece<WhichLevelShow>("Level", null, typeof(Text)).GetComponent<Text>();
            RewardMeRandomCoins coins = Piece<RewardMeRandomCoins>("Coins", r => r.CoinsAmountGiven = r.gameObject.AddComponent<Text>());
            TestCords cords = Piece<TestCords>("Cords");
            Session.Do("wait 0.4");
            Assert.False(mesh.isTrigger);
            Assert.Equal("4", level.text);
            Assert.InRange(coins.GiveMeSoMany, 20, 25);
            // The random reward, between 20 and 25, is added to the 10 saved coins and shown as
            // "+n".
            Assert.Equal(10 + coins.GiveMeSoMany, PlayerPrefs.GetInt("Coins"));
            Assert.Equal("+" + coins.GiveMeSoMany, coins.CoinsAmountGiven.text);
            // Half of the 1125 × 2436 screen is 562.5 by 1218, and the exact 562 shows the half
            // width is cut to a whole number.
            Assert.Equal(562f, cords.CenterX);
            Assert.Equal(1218f, cords.CenterY);
            Session.Do("wait 0.2");
            Assert.True(mesh.isTrigger);
        }

        [Fact]
        public void LoggerDropsMessagesWhileDebugIsOff()
        {
            Session.Start();
            // Session.Start alone is enough here, with no scene and no frame, because only the log
            // is checked.
            AlvaraLogger.SetDebug(false);
            AlvaraLogger.Log("hidden line");
            AlvaraLogger.LogError("hidden error");
            AlvaraLogger.SetDebug(true);
            AlvaraLogger.LogWarning("shown line");
            Assert.False(Session.Logged("hidden"));
            // With debug off, Log and LogError leave nothing behind. LogWarning after debug is
            // turned on is recorded with a "Warning: " prefix.
            Assert.True(Session.Logged("Warning: shown line"));
        }
    }
}
