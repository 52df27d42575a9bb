/*
 * Builds the menu scene and its promo-capture variant in code. MenuInterface lays down the camera,
 * backdrop, purchase and promo objects and a canvas whose Menu script gets its fields wired. The
 * weapon, skins and challenge panels are built first, because the menu's buttons open them, and
 * the reward manager last, because it takes the skins panel's reward button. Marketing reuses that
 * interface with NotRealMenu set and adds a MarketingManager with its controls. Private fields and
 * handler methods are reached by names built from strings, through Kit.Set and MenuCall, so those
 * strings must match the scripts' members.
 */
using System;
using Assets.ZplayMediationSDK.Scripts;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        /// <summary>Challenge kinds: button name, ChallengePanel field and handler prefixes.</summary>
        static readonly string[,] MenuChallengeKinds =
        {
            { "DontMiss", "DontMissButton", "DontMissL" },
            { "Falling", "FallingButton", "FallingL" },
            { "Perfect", "PerfectButton", "PerfectL" },
            { "Speedy", "SpeedyButton", "SpeedyL" },
            { "Exact", "ExactButton", "ExactScoreL" }
        };

        /// <summary>The marketing weapon captions, in MarketingManager.ChangeWeapon's order.</summary>
        static readonly string[] MarketingWeaponNames =
        {
            "Axe", "FireAxe", "Knife", "Sword", "Bow and Arrow", "Just Arrow", "Cross Bow", "Gun", "Tennis Ball",
            "Splat Ball", "High Heel", "Apple Split", "Kiwi Split", "Orange Split", "Melon Split", "Apple", "Kiwi",
            "Orange", "Melon"
        };

        /// <summary>
        /// Shared button colors: the weapon panel uses the available and on colors for its buttons
        /// and the off color for its image, and the skins panel uses all three.
        /// </summary>
        static readonly Color MenuOffColor = new Color(0.4f, 0.4f, 0.4f, 1f);
        static readonly Color MenuAvailableColor = Color.white;
        static readonly Color MenuOnColor = new Color(1f, 0.85f, 0.2f, 1f);

        static void Menu()
        {
            // The real menu passes false for NotRealMenu; Marketing passes true.
            MenuInterface(false);
        }

        /// <summary>The menu without its staged reveal, plus the promo-capture controls.</summary>
        static void Marketing()
        {
            Transform canvas = MenuInterface(true);
            // The manager sits at the scene root, apart from the canvas; its controls go under
            // their own UI object on the canvas.
            MarketingManager marketing = Kit.Obj("MarketingManager", null, true, typeof(MarketingManager)).GetComponent<MarketingManager>();
            Transform controls = Kit.Ui("MarketingControls", canvas).transform;
            // Built once per name, so a later Marketing load gets the cached prefab back unless
            // Kit.Reset ran in between.
            marketing.ColorBack = Kit.Prefab("ColorBack", go =>
            {
                go.AddComponent<SpriteRenderer>().sprite = Kit.Blank<Sprite>("ColorBack");
                go.AddComponent<DontKillBackDrop>();
            });
            // Both fields register their handlers with Kit.TypeHandlers, so the type command on
            // them calls ChangeBackColor or ChangeTargetColor.
            marketing.ColorChangeInput = Kit.Field("BackColor", controls, marketing.ChangeBackColor).gameObject;
            marketing.ColorChangeTargetInput = Kit.Field("TargetColor", controls, marketing.ChangeTargetColor).gameObject;
            // Initial captions: Axe, the first of MarketingWeaponNames, and Standard.
            marketing.DropDownWeaponList = MenuCaption("WeaponCaption", controls, "Axe", marketing.ChangeWeapon);
            marketing.DropDownTargetList = MenuCaption("TargetCaption", controls, "Standard", marketing.ChangeTargetLookImage);
            marketing.TargetLookImage = Kit.Picture("TargetLookImage", controls).gameObject;
            // The images, materials and smash effects each hold eight entries, suffixed 0 to 7.
            marketing.TargetTypeImages = Kit.Many(8, i => Kit.Blank<Sprite>("TargetType" + i));
            marketing.TargetLookMaterial = Kit.Mats("TargetLook", 8);
            marketing.TargetLookSmashes = Kit.Many(8, i => Kit.Effect("TargetLookSmash" + i));
            // One empty prefab per caption name, in the same order and with a Marketing prefix,
            // such as Marketing Bow and Arrow at index 4.
            marketing.WeaponList = Kit.Many(MarketingWeaponNames.Length, i => Kit.Prefab("Marketing " + MarketingWeaponNames[i], go => { }));
            marketing.NormalTargetColor = new Color(0.9f, 0.2f, 0.2f, 1f);
            marketing.ShowTArgetCol = Kit.Picture("ShowTargetCol", controls);
            // The swatch starts tinted with the normal target color set just above.
            marketing.ShowTArgetCol.color = marketing.NormalTargetColor;
            // The toggles' bool is ignored: every value change calls the Hide switch method for
            // that toggle.
            marketing.ScoreToggle = Kit.Switch("ScoreToggle", controls, on => marketing.HideScoreSwitch()).gameObject;
            marketing.AxeToggle = Kit.Switch("AxeToggle", controls, on => marketing.HideAxeSwitch()).gameObject;
            marketing.AdsToggle = Kit.Switch("AdsToggle", controls, on => marketing.HideAdsSwitch()).gameObject;
            marketing.ProgressionToggle = Kit.Switch("ProgressionToggle", controls, on => marketing.HideProgressionSwitch()).gameObject;
        }

        /// <summary>The menu interface both scenes share; returns the canvas.</summary>
        static Transform MenuInterface(bool notRealMenu)
        {
            // Placed at (0, 1, -10) and tagged MainCamera, the tag Camera.main looks up.
            GameObject camera = Kit.Obj("Main Camera", null, new Vector3(0f, 1f, -10f), typeof(Camera));
            camera.tag = "MainCamera";
            // The backdrop holder sits at z = 10; the mesh under it keeps its local origin, so it
            // sits at the holder's position.
            GameObject backDropImage = Kit.Obj("BackDropImageObj", null, new Vector3(0f, 0f, 10f));
            GameObject backDrop = Kit.Obj("BackDrop", backDropImage.transform, true, typeof(MeshRenderer));
            // Mat sets the color on the cached StandardDropMat, the same material Menu gets as
            // StandardDropMat.
            Material standardDrop = Kit.Mat("StandardDropMat", new Color(0.2f, 0.3f, 0.8f));
            backDrop.GetComponent<MeshRenderer>().material = standardDrop;

            Transform canvas = Kit.Ui("Canvas", null).transform;
            global::Menu menu = canvas.gameObject.AddComponent<global::Menu>();
            // The three panels are built before the buttons below, whose handlers capture them.
            GameObject weaponPanel = MenuWeaponPanel(canvas);
            SkinsPanel skins = MenuSkinsPanel(canvas);
            ChallengePanel challenges = MenuChallengePanel(canvas);

            Purchaser purchaser = Kit.Obj("Purchaser", null, true, typeof(Purchaser)).GetComponent<Purchaser>();
            purchaser.ProductID = new[] { "remove_ads_axechamp" };
            Kit.Obj("IAPManager", null, true, typeof(MenuIAPManager));
            ZplayPromoUnity3dPluginsDemo promo = Kit.Obj("ZplayPromoUnity3dPluginsDemo", null, true, typeof(ZplayPromoUnity3dPluginsDemo)).GetComponent<ZplayPromoUnity3dPluginsDemo>();
            promo.Button0 = Kit.Blank<Texture>("PromoButton0");
            promo.Button1 = Kit.Blank<Texture>("PromoButton1");

            // Most menu controls go under this panel and start inactive; the doors go straight on
            // the canvas and start active.
            GameObject menuPanel = Kit.Ui("MenuPanel", canvas, true, typeof(CanvasGroup));
            Transform p = menuPanel.transform;
            menu.MenuPanel = menuPanel;
            menu.NotRealMenu = notRealMenu;
            menu.WhichAxeSaved = string.Empty;
            menu.TheCamera = camera;
            menu.BackDropImageObj = backDropImage;
            menu.BackDrop = backDrop;
            menu.StandardDropMat = standardDrop;
            menu.ColorChangeMat = Kit.Blank<Material>("ColorChangeMat");
            // Twenty level colors, blue to orange, from Kit.Colors.
            menu.WhichLevelColor = Kit.Colors(20);
            menu.TheSound = Kit.Obj("TheSound", null, true, typeof(AudioSource));
            menu.CloseSound = Kit.Obj("CloseSound", null, true, typeof(AudioSource));
            menu.DoorTopDown = Kit.Picture("DoorTopDown", canvas).gameObject;
            menu.DoorBottomUp = Kit.Picture("DoorBottomUp", canvas).gameObject;
            menu.AxeUI = Kit.Picture("AxeUI", p, false).gameObject;
            menu.ChampUI = Kit.Picture("ChampUI", p, false).gameObject;
            menu.AXE1UI = Kit.Picture("AXE1UI", p, false).gameObject;
            menu.AXE2UI = Kit.Picture("AXE2UI", p, false).gameObject;
            menu.ScoreUI = Kit.Ui("ScoreUI", p, false);
            // The best score text is a child of ScoreUI, which starts inactive, so it stays hidden
            // until ScoreUI is shown.
            menu.BestScoretext = Kit.Label("BestScore", menu.ScoreUI.transform);
            menu.LevelShow = Kit.Label("LevelShow", p, false).gameObject;
            Text coins = Kit.Label("Coins", p, true, "0");
            // CoinDisplay is given the label on its own object as the text to write.
            coins.gameObject.AddComponent<CoinDisplay>().CoinTotal = coins;

            menu.PlayButtonUI = Kit.Press("Play", p, menu.PlayTheGame, false).gameObject;
            Localised(Kit.Label("PlayText", menu.PlayButtonUI.transform), GetTextLocal.State.Play).gameObject.AddComponent<GetSize>().PlayButton = true;
            // The no-ads button starts the purchase; its image goes to the purchaser, and the tip
            // label starts hidden.
            Button noAds = Kit.Press("NoAds", p, purchaser.BuyNonConsumable, false);
            menu.NoAdsButt = noAds.gameObject;
            purchaser.iapBtnImg = noAds.image;
            purchaser.NoAdstips = Kit.Label("NoAdsTip", p, false, "Ads are already removed");
            menu.RestoreButt = Kit.Press("Restore", p, purchaser.RestorePurchases, false).gameObject;
            menu.AxeSelectButton = Kit.Press("Axes", p, () => weaponPanel.SetActive(true), false).gameObject;
            menu.AxeSelectButton.AddComponent<CheckExclaim>().Selfie = Kit.Picture("AxesExclaim", menu.AxeSelectButton.transform).gameObject;
            menu.SkinSelect = Kit.Press("Skins", p, () => skins.gameObject.SetActive(true), false).gameObject;
            menu.ChallengeButton = Kit.Press("Challenges", p, challenges.OpenChallengePanel, false).gameObject;

            GameObject progress = Kit.Ui("ProgressMenu", p, false);
            // ProgressMenu and inputText are set by field name through reflection, private ones
            // included, so the strings must match Menu's fields.
            Kit.Set(menu, "ProgressMenu", progress);
            // With a null handler this field gets no type handler.
            Kit.Set(menu, "inputText", Kit.Field("ProgressInput", progress.transform, null));
            Kit.Press("EnterProgress", progress.transform, menu.EnterProgress);
            Kit.Press("ResetPlayerPrefs", progress.transform, menu.ResetPlayerPrefs);

            // Must come after MenuSkinsPanel, because MenuRewards reads skins.RVButton, which that
            // method sets.
            MenuRewards(canvas, skins, menu.SkinSelect);
            return canvas;
        }

        /// <summary>The weapon panel: twelve weapon buttons as its direct children, random unlock, ad coins.</summary>
        static GameObject MenuWeaponPanel(Transform canvas)
        {
            GameObject panel = Kit.Ui("WeaponPanel", canvas, false, typeof(Image), typeof(SelectedWeaponGlobal));
            Transform t = panel.transform;
            SelectedWeaponGlobal global = panel.GetComponent<SelectedWeaponGlobal>();
            Sprite selected = Kit.Blank<Sprite>("WeaponButtonSelected");
            Sprite notSelected = Kit.Blank<Sprite>("WeaponButtonNotSelected");
            // A copy of Weapons, so changes to the component's array do not reach the shared one.
            global.WeaponNames = (string[])Weapons.Clone();
            // One button per weapon name, in Weapons order; index i of ButtonSet is the button for
            // Weapons[i].
            global.ButtonSet = Kit.Many(Weapons.Length, i =>
            {
                // Created without a handler; SelectThisWeapon is added once the WeaponButton is
                // filled in.
                Button button = Kit.Press(Weapons[i], t, null);
                WeaponButton weapon = button.gameObject.AddComponent<WeaponButton>();
                weapon.AxeName = Weapons[i];
                weapon.Self = button.gameObject;
                weapon.WeaponPanel = panel;
                // Picture names repeat on every button, so all buttons share one sprite for each
                // of these three images.
                weapon.AxeImage = Kit.Picture("AxeImage", button.transform).gameObject;
                weapon.ExclaimImage = Kit.Picture("ExclaimImage", button.transform).gameObject;
                weapon.QuestionMArkImage = Kit.Picture("QuestionMarkImage", button.transform).gameObject;
                weapon.NotSelected = MenuAvailableColor;
                weapon.Selected = MenuOnColor;
                weapon.ButtonSelected = selected;
                weapon.ButtonNotSelected = notSelected;
                button.onClick.AddListener(weapon.SelectThisWeapon);
                return button.gameObject;
            });
            global.ButtonSelected = selected;
            global.ButtonNotSelected = notSelected;
            global.ButtonYellow = MenuOnColor;
            global.ImageColor = MenuOffColor;
            // GetRandomImage and Get35CoinImage are the Image components that Press put on these
            // buttons.
            global.GetRandomButton = Kit.Press("GetRandom", t, global.GetRandom);
            global.GetRandomImage = global.GetRandomButton.image;
            global.GetRandomExplain = Kit.Picture("GetRandomExplain", t).gameObject;
            global.Get35CoinsButton = Kit.Press("Get35Coins", t, global.Give35Coins);
            global.Get35CoinImage = global.Get35CoinsButton.image;
            global.CloseButton = Kit.Press("CloseWeapons", t, global.CloseSelectedWeapon);
            global.AmountUnlockeText = Kit.Label("UnlockedCount", t, true, "0/12");
            Text coins = Kit.Label("WeaponCoins", t, true, "0");
            global.CoinDisplayText = coins.gameObject.AddComponent<CoinDisplay>();
            global.CoinDisplayText.CoinTotal = coins;
            global.RandomSound = Kit.Obj("RandomSound", t, false, typeof(AudioSource));
            global.GotSound = Kit.Obj("GotSound", t, false, typeof(AudioSource));
            return panel;
        }

        /// <summary>The skins panel: six target and six axe skin buttons, the daily reward button.</summary>
        static SkinsPanel MenuSkinsPanel(Transform canvas)
        {
            GameObject panel = Kit.Ui("SkinsPanel", canvas, false, typeof(Image), typeof(SkinsPanel));
            SkinsPanel skins = panel.GetComponent<SkinsPanel>();
            skins.SkinsPanelObj = panel;
            skins.ButtonOffCol = MenuOffColor;
            skins.ButtonAvaliableCol = MenuAvailableColor;
            skins.ButtonOnCol = MenuOnColor;
            skins.ImageOffCol = MenuOffColor;
            skins.ImageOnCol = Color.white;
            // Target buttons are built first, then Axe, six of each.
            foreach (string kind in new[] { "Target", "Axe" })
            {
                for (int n = 0; n < 6; n++)
                {
                    // Handler names are 0-based and field names 1-based: for Target with n = 0 the
                    // handler is SelectTargetSkin0 and the fields are TargetsButton1 and
                    // TargetsImage1.
                    Button button = Kit.Press(kind + "Skin" + n, panel.transform, MenuCall(skins, "Select" + kind + "Skin" + n));
                    // Every image of a kind is named TargetSkinImage or AxeSkinImage, so the six
                    // share one blank sprite.
                    Image image = Kit.Picture(kind + "SkinImage", button.transform);
                    SkinButtonSelfCheck check = button.gameObject.AddComponent<SkinButtonSelfCheck>();
                    check.PrefName = kind + "Skin";
                    check.AxeOrTargetNumber = n;
                    // Skin 0 gets reward number 0, and the others interleave: Target n = 1 to 5
                    // gives 1, 3, 5, 7, 9 and Axe gives 2, 4, 6, 8, 10, the same 1 to 10 as the
                    // SkinsRewardItem fields filled in MenuRewards.
                    check.SkinsRewardNumber = n == 0 ? 0 : kind == "Target" ? 2 * n - 1 : 2 * n;
                    check.TheImage = image.gameObject;
                    check.ButtonOffCol = skins.ButtonOffCol;
                    check.ButtonAvaliableCol = skins.ButtonAvaliableCol;
                    check.ButtonOnCol = skins.ButtonOnCol;
                    check.ImageOffCol = skins.ImageOffCol;
                    check.ImageOnCol = skins.ImageOnCol;
                    // The button and image fields use Targets, plural, for targets and Axe for
                    // axes.
                    string prefix = kind == "Target" ? "Targets" : "Axe";
                    Kit.Set(skins, prefix + "Button" + (n + 1), button);
                    Kit.Set(skins, prefix + "Image" + (n + 1), image);
                }
            }
            // No handler from Press; the rewarded-ad listener is added below.
            Button reward = Kit.Press("SkinsReward", panel.transform, null);
            SkinsRVButton timer = reward.gameObject.AddComponent<SkinsRVButton>();
            timer.ShowNextGiftString = string.Empty;
            // The daily timer starts only when the ad was watched to its end and the skin granted.
            reward.onClick.AddListener(() => ZplayMediationAdManager.Instance.ShowRewardedAd("RewardMeAnotherSkin", result =>
            {
                if (result)
                {
                    timer.AddTimeToNextWorldRV();
                }
            }));
            // MenuRewards hands this object to its GameManager as SkinsRVButton.
            skins.RVButton = reward.gameObject;
            Kit.Press("CloseSkins", panel.transform, skins.CloseSkinsPanel);
            return skins;
        }

        /// <summary>The challenge panel: five levels of each of the five challenge kinds.</summary>
        static ChallengePanel MenuChallengePanel(Transform canvas)
        {
            GameObject panel = Kit.Ui("ChallengePanel", canvas, false, typeof(Image), typeof(ChallengePanel));
            ChallengePanel challenges = panel.GetComponent<ChallengePanel>();
            challenges.ChallengePanelObj = panel;
            challenges.LevelPassedCol = new Color(0.3f, 0.9f, 0.3f, 1f);
            challenges.VoodooPromo = Kit.Picture("VoodooPromo", panel.transform).gameObject;
            // One row of MenuChallengeKinds per kind, levels 1 to 5: for the Exact row at level 3
            // the button is Exact3, the field ExactButton3 and the handler ExactScoreL3.
            for (int k = 0; k < MenuChallengeKinds.GetLength(0); k++)
            {
                for (int n = 1; n <= 5; n++)
                {
                    Button button = Kit.Press(MenuChallengeKinds[k, 0] + n, panel.transform, MenuCall(challenges, MenuChallengeKinds[k, 2] + n));
                    Kit.Set(challenges, MenuChallengeKinds[k, 1] + n, button);
                }
            }
            // Closing hides the panel object directly instead of calling a ChallengePanel method.
            Kit.Press("CloseChallenges", panel.transform, () => panel.SetActive(false));
            return challenges;
        }

        /// <summary>A GameManager kept only for the rewards the menu grants through AdFinished.</summary>
        static void MenuRewards(Transform canvas, SkinsPanel skins, GameObject skinsButton)
        {
            GameManager rewards = Kit.Obj("RewardManager", null, true, typeof(GameManager)).GetComponent<GameManager>();
            rewards.ForRewardPurposeOnly = true;
            rewards.ConfettiReward = Kit.Effect("MenuConfetti");
            rewards.SkinsRVButton = skins.RVButton;
            rewards.SkinsButt = skinsButton;
            rewards.PosWords = Kit.Many(20, i => string.Empty);
            Transform popups = Kit.Ui("RewardPopups", canvas).transform;
            // Ten skin reward popups, SkinReward1 to SkinReward10, each with a TakeSkin button and
            // stored in SkinsRewardItem1 to SkinsRewardItem10 by field name.
            for (int i = 1; i <= 10; i++)
            {
                GameObject item = Kit.Picture("SkinReward" + i, popups, false).gameObject;
                Kit.Press("TakeSkin", item.transform, rewards.TakeSkinReward);
                Kit.Set(rewards, "SkinsRewardItem" + i, item);
            }
            for (int i = 1; i <= 8; i++)
            {
                // Eight world reward pictures, stored in WorldRewardItem1 to WorldRewardItem8,
                // with no button of their own.
                Kit.Set(rewards, "WorldRewardItem" + i, Kit.Picture("WorldReward" + i, popups, false).gameObject);
            }
            // The world reward button starts inactive among the popups.
            rewards.WorldRVButton = Kit.Ui("WorldRV", popups, false, typeof(Image), typeof(WorldRVButton));
            rewards.WorldRVButton.GetComponent<WorldRVButton>().ShowNextGiftString = string.Empty;
        }

        /// <summary>A dropdown's caption: the `type` command sets its text and runs the dropdown's handler.</summary>
        static GameObject MenuCaption(string name, Transform parent, string text, Action onChanged)
        {
            // The caption is a plain label; registering it in TypeHandlers replaces any handler
            // already stored for that object.
            GameObject caption = Kit.Label(name, parent, true, text).gameObject;
            Kit.TypeHandlers[caption] = onChanged;
            return caption;
        }

        /// <summary>A persistent onClick listener: a method of a script, by name.</summary>
        static UnityAction MenuCall(object target, string method)
        {
            // Binds the named instance method of target, which must match UnityAction, with no
            // parameters and a void return, or CreateDelegate throws.
            return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);
        }
    }
}
