/*
 * Runs one level of a Unity game scene from the saved PlayerPrefs "Level" number. Awake shows that
 * level's object and marks it started, and each fixed step checks for a win or counts down that
 * level's timer. A win starts LevelComplete, which waits a second, adds coins and shows the
 * Complete panel. A time-out opens a rewarded-ad offer whose fill bar, once full, becomes the
 * GameFail panel, unless AdsManager's rewardedCompleted event first adds time and closes the
 * offer. The shared count field lets only the first of win or time-out act, and the button methods
 * pass progress to scene 0 through PlayerPrefs keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every array index here comes from PlayerPrefs values ("Level" and "SelectGun"), so the Inspector
/// arrays must have entries for every value that can be saved there.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by Level minus one, so it needs entries for levels 1 to 10; Awake activates only the
    /// entry for the saved level.
    /// </summary>
    public GameObject[] levels;
    public GameObject[] Snakes;
    /// <summary>
    /// Indexed by the saved SelectGun value (default 0); that entry is hidden when play stops for
    /// pause, win or time-out, and shown again on resume or rewarded completion.
    /// </summary>
    public GameObject[] MobileStick;
    /// <summary>
    /// Coins paid for each level, indexed by Level minus one: a level 3 win adds _coinsToAdd[2].
    /// </summary>
    [SerializeField] private int[] _coinsToAdd;
    public GameObject Complete;
    public GameObject PausePanel;
    public GameObject GameFail;

    public GameObject Rewardedpanel;
    public GameObject SorryTxt;
    /// <summary>
    /// One-shot gate shared by the win and time-out paths: each path increments it and acts only
    /// when it equals exactly 1, so whichever happens first blocks the other until
    /// AdsManager_rewardedCompleted or a new Awake sets it back to 0.
    /// </summary>
    float count;
    /// <summary>
    /// Seconds left for levels 1, 5 and 6. time_2 serves levels 2 and 3, and time_3 serves level 4
    /// and levels 7 to 10; each starts at 120 s and only the one for the current level moves.
    /// </summary>
    float time = 120.0f;
    float time_2 = 120.0f;
    float time_3 = 120.0f;
    public Text TimerTxt;
    bool Call = false;
    /// <summary>
    /// Progress of the rewarded offer from 0 to 1; reaching 1 turns the offer into the GameFail
    /// panel.
    /// </summary>
    public Image loading;
    /// <summary>
    /// Unscaled time not yet taken as fixed steps while the rewarded offer runs with time frozen.
    /// </summary>
    float frozenTime;

    void Awake()
    {
        count = 0;
        loading.fillAmount = 0;
        // Time.timeScale is global and survives scene loads, so a freeze left by a pause or
        // time-out in the previous scene is cleared here.
        Time.timeScale = 1;

        // At most one branch matches a Level from 1 to 10. Each clears "fail", sets that level's
        // own flag that LevelComplete checks and clears, shows the level object and logs a start
        // event. Any other Level value activates nothing.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Ist", "true");
            levels[0].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 1 } });
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
          
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Scnd", "true");
            levels[1].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 2 } });
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
           
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Third", "true");
            levels[2].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 3 } });
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
           
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Fourth", "true");
            levels[3].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 4 } });
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
           
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Fifth", "true");
            levels[4].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 5 } });
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
           
           
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Six", "true");
            levels[5].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 6 } });
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
           
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Seven", "true");
            levels[6].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 7 } });
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
           
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Eight", "true");
            levels[7].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 8 } });
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
           
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Nine", "true");
            levels[8].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 9 } });
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
          
            PlayerPrefs.SetString("fail", "false");
            PlayerPrefs.SetString("Ten", "true");
            levels[9].SetActive(true);
            Analytics.CustomEvent("Level Started", new Dictionary<string, object> { { "Level Number - ", 10 } });
        }
    }

    void FixedUpdate()
    {
        // Win check for levels 1 to 10: FindWithTag returns null once no active object carries the
        // tag, so a win needs all four tags gone at the same time.
        if (PlayerPrefs.GetInt("Level") == 1 || PlayerPrefs.GetInt("Level") == 2 || PlayerPrefs.GetInt("Level") == 3 || PlayerPrefs.GetInt("Level") == 4 || PlayerPrefs.GetInt("Level") == 5 || PlayerPrefs.GetInt("Level") == 6 || PlayerPrefs.GetInt("Level") == 7 || PlayerPrefs.GetInt("Level") == 8 || PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 10)
        {
            if (GameObject.FindWithTag("Stag") == null && GameObject.FindWithTag("Sheep") == null && GameObject.FindWithTag("Enemy") == null && GameObject.FindWithTag("Elephent") == null)
            {
                // count keeps rising on every step while the field stays empty, so only the step
                // where it first reaches 1 starts the payout and the ad; if a time-out already
                // raised count, the win is ignored.
                count++;
                if (count == 1)
                {
                    print("complete");
                    StartCoroutine(LevelComplete());
                    // The interstitial is requested at once, while the payout waits a second
                    // inside LevelComplete.
                    AdsManager.adsManager.showAds(4);

                  
                }
            }
        }

        // Levels 1, 5 and 6 never set Time.timeScale to 0 on time-out, so play continues behind
        // the rewarded panel and Unity's own fixed steps advance the bar.
        if (PlayerPrefs.GetInt("Level") == 1 || PlayerPrefs.GetInt("Level") == 5 || PlayerPrefs.GetInt("Level") == 6)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step. When Update calls this method
            // with time frozen, Time.deltaTime is 0 and the timer holds still.
            time -= Time.deltaTime;

            // Example: time = 125.7 gives minute = 2 and second = floor(125.7 − 120) = 5, shown as
            // "02 : 05 ".
            var minute = Mathf.FloorToInt(time / 60);
            var second = Mathf.FloorToInt(time - minute * 60);
            TimerTxt.text = string.Format("{0:00} : {1:00} ", minute, second);
            if (time <= 0.0f)
            {
                // This runs on every step once the timer reaches zero. The count == 1 block opens
                // the offer once, and the Rewarded block below fills the bar on each later step.
                count++;
                if (count == 1)
                {
                    print("GameFail");
                    // Hides the stick for the selected gun so it cannot be used while the offer is
                    // up.
                    MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
                    AudioListener.pause = true;
                    Rewardedpanel.SetActive(true);
                    // Rewarded = 1 is stored in PlayerPrefs, where Update reads it to drive the
                    // frozen-time loop; the full bar and AdsManager_rewardedCompleted both set it
                    // back to 0.
                    PlayerPrefs.SetInt("Rewarded", 1);
                }
                if (PlayerPrefs.GetInt("Rewarded") == 1)
                {
                    // Image clamps fillAmount to 0..1, so adding 0.001 per step reaches exactly 1
                    // after about 1000 steps and the equality test can succeed.
                    loading.fillAmount += 0.001f;
                    if (loading.fillAmount == 1)
                    {
                        Rewardedpanel.SetActive(false);
                        GameFail.SetActive(true);
                        // Clearing Rewarded stops both the filling here and Update's frozen-time
                        // loop, so the fail block runs once.
                        PlayerPrefs.SetInt("Rewarded", 0);
                        // Level 1 logs its fail event but, unlike the other timer groups, requests
                        // no interstitial when the bar fills.
                        if (PlayerPrefs.GetInt("Level") == 1)
                        {
                            Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 1 } });
                        }
                        else if (PlayerPrefs.GetInt("Level") == 5)
                        {
                            Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 5 } });
                        }
                        else if (PlayerPrefs.GetInt("Level") == 6)
                        {
                            Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 6 } });
                        }
                    }
                }

            }
        }
        // Levels 2 and 3 freeze Time.timeScale on time-out. From then on, Unity stops calling
        // FixedUpdate, and Update's frozen-time loop runs this block instead.
        if (PlayerPrefs.GetInt("Level") == 2 || PlayerPrefs.GetInt("Level") == 3)
        {
            time_2 -= Time.deltaTime;

            var minute = Mathf.FloorToInt(time_2 / 60);
            var second = Mathf.FloorToInt(time_2 - minute * 60);
            TimerTxt.text = string.Format("{0:00} : {1:00} ", minute, second);
            if (time_2 <= 0.0f)
            {
                count++;
                if (count == 1)
                {
                    print("GameFail");
                    Time.timeScale = 0;
                    MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
                    AudioListener.pause = true;
                    Rewardedpanel.SetActive(true);
                    PlayerPrefs.SetInt("Rewarded", 1);
                    
                }
                if (PlayerPrefs.GetInt("Rewarded") == 1)
                {
                    loading.fillAmount += 0.001f;
                    if (loading.fillAmount == 1)
                    {
                        Rewardedpanel.SetActive(false);
                        GameFail.SetActive(true);
                        PlayerPrefs.SetInt("Rewarded", 0);
                        if (PlayerPrefs.GetInt("Level") == 2)
                        {
                            Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 2 } });
                        }
                        else if(PlayerPrefs.GetInt("Level") == 3)
                        {
                            Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 3 } });
                        }
                        AdsManager.adsManager.showAds(4);
                    }
                }
            }
        }
        // Level 4 has its own block but shares time_3 with levels 7 to 10; it logs its fail event
        // directly without branching on the level.
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            time_3 -= Time.deltaTime;

            var minute = Mathf.FloorToInt(time_3 / 60);
            var second = Mathf.FloorToInt(time_3 - minute * 60);
            TimerTxt.text = string.Format("{0:00} : {1:00} ", minute, second);
            if (time_3 <= 0.0f)
            {
                count++;
                if (count == 1)
                {
                    print("GameFail");
                    Time.timeScale = 0;
                    MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
                    AudioListener.pause = true;
                    Rewardedpanel.SetActive(true);
                    PlayerPrefs.SetInt("Rewarded", 1);
                }
                if (PlayerPrefs.GetInt("Rewarded") == 1)
                {
                    loading.fillAmount += 0.001f;
                    if (loading.fillAmount == 1)
                    {
                        Rewardedpanel.SetActive(false);
                        GameFail.SetActive(true);
                        PlayerPrefs.SetInt("Rewarded", 0);
                        Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 4 } });
                        AdsManager.adsManager.showAds(4);
                    }
                }
            }
        }

        // Same time-out flow as the level 2 and 3 block, using time_3 and logging the fail event
        // for whichever of levels 7 to 10 is current.
        if (PlayerPrefs.GetInt("Level") == 7 || PlayerPrefs.GetInt("Level") == 8 || PlayerPrefs.GetInt("Level") == 9 || PlayerPrefs.GetInt("Level") == 10)
        {
            time_3 -= Time.deltaTime;

            var minute = Mathf.FloorToInt(time_3 / 60);
            var second = Mathf.FloorToInt(time_3 - minute * 60);
            TimerTxt.text = string.Format("{0:00} : {1:00} ", minute, second);
            if (time_3 <= 0.0f)
            {
                count++;
                if (count == 1)
                {
                    print("GameFail");
                    Time.timeScale = 0;
                    MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
                    AudioListener.pause = true;
                    Rewardedpanel.SetActive(true);
                    PlayerPrefs.SetInt("Rewarded", 1);
                }
                if (PlayerPrefs.GetInt("Rewarded") == 1)
                {
                    loading.fillAmount += 0.001f;
                    if (loading.fillAmount == 1)
                    {
                        Rewardedpanel.SetActive(false);
                        GameFail.SetActive(true);
                        PlayerPrefs.SetInt("Rewarded", 0);
                        if (PlayerPrefs.GetInt("Level") == 7)
                        {
                            Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 7 } });
                        }
                        else if (PlayerPrefs.GetInt("Level") == 8)
                        {
                            Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 8 } });
                        }
                        else if (PlayerPrefs.GetInt("Level") == 9)
                        {
                            Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 9 } });
                        }
                        else if (PlayerPrefs.GetInt("Level") == 10)
                        {
                            Analytics.CustomEvent("Level Failed", new Dictionary<string, object> { { "Level Number - ", 10 } });
                        }
                        AdsManager.adsManager.showAds(4);
                    }
                }
            }
        }





    }
    /// <summary>
    /// FixedUpdate does not run while Time.timeScale is 0, so while the rewarded offer is open on a
    /// level that froze time, each fixed step's worth of unscaled time runs one of its steps here,
    /// and the fill bar still fills in about 20 seconds. The pause panel stops it.
    /// </summary>
    void Update()
    {
        if (Time.timeScale == 0 && PlayerPrefs.GetInt("Rewarded") == 1 && !PausePanel.activeSelf)
        {
            // The leftover time carries over between frames: with a 0.02 s fixed step, a 0.05 s
            // frame runs two steps and keeps 0.01 s for the next frame.
            for (frozenTime += Time.unscaledDeltaTime; frozenTime >= Time.fixedDeltaTime; frozenTime -= Time.fixedDeltaTime)
            {
                FixedUpdate();
            }
        }
    }
    /// <summary>
    /// rewardedCompleted is reached through the AdsManager type, so it is a static event that
    /// outlives this object. The matching removal in OnDisable stops it from calling a manager
    /// whose scene has been unloaded.
    /// </summary>
    void OnEnable()
    {
        AdsManager.rewardedCompleted += AdsManager_rewardedCompleted;
    }
   
    /// <summary>
    /// Called when a rewarded ad finishes. All three timers get 50 seconds because only the active
    /// level's timer is shown. Resetting count, the fill bar and "Rewarded" reopens both the win
    /// check and the time-out path, and the audio paused by the time-out follows the SOUND setting
    /// again.
    /// </summary>
    void AdsManager_rewardedCompleted()
    {
        time += 50.0f;
        time_2 += 50.0f;
        time_3 += 50.0f;
        Rewardedpanel.SetActive(false);
        PlayerPrefs.SetInt("Rewarded", 0);
        loading.fillAmount = 0;
        // Setting timeScale back to 1 lets Unity call FixedUpdate by itself again and ends
        // Update's frozen-time loop.
        Time.timeScale = 1;
        count = 0;
        AudioListener.pause = PlayerPrefs.GetInt("SOUND", 1) == 0;
        MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(true);
    }
    void OnDisable()
    {

        AdsManager.rewardedCompleted -= AdsManager_rewardedCompleted;
    }
    /// <summary>
    /// With no network reachability this does nothing, not even showing SorryTxt. Otherwise it asks
    /// AdsManager for the rewarded video, whose completion arrives through
    /// AdsManager_rewardedCompleted, or shows SorryTxt when Unity Ads reports no ad ready.
    /// </summary>
    public void RewardedVideoAd()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            print("Rewarded call");
            if (Advertisement.IsReady())
            {
                Analytics.CustomEvent("Rewarded Video Shown");
                print("Rewarded Video Call");
                AdsManager.adsManager.showRewardedVideo();
            }
            else
            {
                print("Else ");
                SorryTxt.SetActive(true);
                Analytics.CustomEvent("Rewarded Video not Shown");
            }
        }
    }
    /// <summary>
    /// Waits one scaled second before paying out. The payout uses the current Level for the coin
    /// index and the flag that Awake set for that level; a flag left by a level that was not won is
    /// not paid.
    /// </summary>
    IEnumerator LevelComplete()
    {
        // WaitForSeconds uses scaled time, so a pause started during this second holds the payout
        // until ResumeBtn sets timeScale back to 1.
        yield return new WaitForSeconds(1f);
        // Each branch needs both its own level flag and a matching Level. Clearing the flag at the
        // end means a second run of the coroutine in the same scene pays nothing more.
        if (PlayerPrefs.GetString("Ist") == "true" && PlayerPrefs.GetInt("Level") == 1)
        {
            // Coins is read with default 0 and raised by _coinsToAdd[Level − 1]; for level 1 that
            // is _coinsToAdd[0].
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            print("win");
            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 1 } });

            // FixedUpdate has already raised count to at least 1, so this increment keeps it above
            // 1 and both gates in FixedUpdate stay closed.
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);
            PlayerPrefs.SetString("Ist", "false");
        }
        // Levels 2 to 10 follow the level 1 pattern, and also request showAds(4) when count equals
        // exactly 1 after their increment.
        if (PlayerPrefs.GetString("Scnd") == "true" && PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);
            if (count == 1)
            {
                AdsManager.adsManager.showAds(4);

            }
            PlayerPrefs.SetString("Scnd", "false");

            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 2 } });
        }
        if (PlayerPrefs.GetString("Third") == "true" && PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);

            if (count == 1)
            {
                AdsManager.adsManager.showAds(4);

            }
            PlayerPrefs.SetString("Third", "false");
            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 3 } });
        }
        if (PlayerPrefs.GetString("Fourth") == "true" && PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);
            // Only the level 4 branch writes "Comp", setting it to "false".
            PlayerPrefs.SetString("Comp", "false");
            if (count == 1)
            {
                AdsManager.adsManager.showAds(4);

            }
            PlayerPrefs.SetString("Fourth", "false");

            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 4 } });
        }
        if (PlayerPrefs.GetString("Fifth") == "true" && PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);

            if (count == 1)
            {
                AdsManager.adsManager.showAds(4);

            }
            PlayerPrefs.SetString("Fifth", "false");
            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 5 } });
        }
        if (PlayerPrefs.GetString("Six") == "true" && PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);

            if (count == 1)
            {
                AdsManager.adsManager.showAds(4);

            }
            PlayerPrefs.SetString("Six", "false");
            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 6 } });
        }


        if (PlayerPrefs.GetString("Seven") == "true" && PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);

            if (count == 1)
            {
                AdsManager.adsManager.showAds(4);

            }
            PlayerPrefs.SetString("Seven", "false");
            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 7 } });
        }
        if (PlayerPrefs.GetString("Eight") == "true" && PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);

            if (count == 1)
            {
                AdsManager.adsManager.showAds(4);

            }
            PlayerPrefs.SetString("Eight", "false");
            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 8 } });
        }
        if (PlayerPrefs.GetString("Nine") == "true" && PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);

            if (count == 1)
            {
                AdsManager.adsManager.showAds(4);

            }
            PlayerPrefs.SetString("Nine", "false");
            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 9 } });
        }
        if (PlayerPrefs.GetString("Ten") == "true" && PlayerPrefs.GetInt("Level") == 10)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + _coinsToAdd[PlayerPrefs.GetInt("Level", 1) - 1]);
            count++;
            MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
            Complete.SetActive(true);

            if (count == 1)
            {
                AdsManager.adsManager.showAds(4);

            }
            PlayerPrefs.SetString("Ten", "false");
            Analytics.CustomEvent("Level Completed", new Dictionary<string, object> { { "Level Number - ", 10 } });
        }
    }
    /// <summary>
    /// Reloads the current scene. Time.timeScale and the audio pause are reset first because they
    /// are global and would otherwise carry a pause into the new scene; audio follows the SOUND
    /// setting.
    /// </summary>
    public void Restart()
    {
        Time.timeScale = 1;
        AudioListener.pause = PlayerPrefs.GetInt("SOUND", 1) == 0;
        // Reloading runs Awake again, which sets the level's flag back to "true", so a restarted
        // level can pay out again when it is won.
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Unpauses audio without reading SOUND, requests showAds(1), then loads scene 0, the same
    /// scene HomeComplete and NextButton return to.
    /// </summary>
    public void Home()
    {
        AudioListener.pause = false;
        AdsManager.adsManager.showAds(1);
        Application.LoadLevel(0);

    }
    /// <summary>
    /// Freezes scaled time and audio, shows PausePanel, requests showAds(3) and hides the stick.
    /// ResumeBtn reverses each of these steps except the ad request.
    /// </summary>
    public void PauseBtn()
    {
        AudioListener.pause = true;
        Time.timeScale = 0;
        PausePanel.SetActive(true);
        AdsManager.adsManager.showAds(3);
        MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(false);
    }
    /// <summary>
    /// For each level, writes its own key, for example level4 = 4, plus Next = "true", then loads
    /// scene 0. NextButton makes the same writes but does not unpause audio. A Level outside 1 to
    /// 10 loads nothing.
    /// </summary>
    public void HomeComplete()
    {
        AudioListener.pause = false;
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetInt("level1", 1);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetInt("level2", 2);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetInt("level3", 3);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetInt("level4", 4);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetInt("level5", 5);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetInt("level6", 6);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetInt("level7", 7);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetInt("level8", 8);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetInt("level9", 9);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            PlayerPrefs.SetInt("level10", 10);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
    }
    /// <summary>
    /// Unpauses audio unconditionally, unlike Restart and AdsManager_rewardedCompleted, which
    /// follow the SOUND setting. Setting timeScale to 1 lets FixedUpdate run on its own again.
    /// </summary>
    public void ResumeBtn()
    {

        Time.timeScale = 1;
        AudioListener.pause = false;
        MobileStick[PlayerPrefs.GetInt("SelectGun", 0)].SetActive(true);
        PausePanel.SetActive(false);

    }
    /// <summary>
    /// Stores the same progress keys as HomeComplete: for level 7 that is level7 = 7 and Next =
    /// "true", followed by loading scene 0. When Level is outside 1 to 10, nothing is written or
    /// loaded.
    /// </summary>
    public void NextButton()
    {
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetInt("level1", 1);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetInt("level2", 2);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetInt("level3", 3);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetInt("level4", 4);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            PlayerPrefs.SetInt("level5", 5);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetInt("level6", 6);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetInt("level7", 7);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetInt("level8", 8);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetInt("level9", 9);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            PlayerPrefs.SetInt("level10", 10);
            PlayerPrefs.SetString("Next", "true");
            Application.LoadLevel(0);
        }
    }
}
