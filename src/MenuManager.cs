/*
 * Drives a main menu scene: it restores the coin count, sound state and level locks from
 * PlayerPrefs, then switches panels on and off in answer to UI button callbacks. Panels form a
 * flow from the main buttons to player selection to the level screen, with settings and back
 * buttons returning along it. A separate item carousel walks arrObjs by tempCount, shows buy or
 * play controls from stored ownership strings, and Buyitem spends coins for the item displayItems
 * last selected. Choosing a level stores its number under "Level" and loads build scene 1, so the
 * loaded scene has to read that key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{

    public GameObject levelScreen, MenuButtons, Loading, Setting,PlayerSelection,PlayGame,Environment;
    public Sprite SoundOff, SoundOn;
    public GameObject[] LockBtn;
    public GameObject[] SelectionGroup;
    public GameObject[] Snakes;

    public GameObject[] arrObjs;
    public GameObject[] Price;
    public GameObject[] BuyBtn;
    /// <summary>
    /// Index of the carousel item shown; nextaction and prevAction keep it between 0 and
    /// arrObjs.Length - 1.
    /// </summary>
    public int tempCount = 0;
	public Text CoinsText;
    int Backid;
    /// <summary>
    /// Purchasable item chosen by displayItems (1 or 2) and read by Buyitem; items above index 2
    /// leave it at its last value.
    /// </summary>
    int id;
    /// <summary>
    /// Gates the ad in displayItems to the first carousel move; PlayerPlay and Playerback reset it
    /// to 0.
    /// </summary>
    int once=0;
    private void Awake()
    {
        


        // Resets the time scale so the menu animates even if the previous scene left time paused.
        Time.timeScale = 1.0f;
        CoinsText.text = "" + PlayerPrefs.GetInt("Coins");
        // A stored "true" flag opens the level screen directly; it is cleared at once so a later
        // load starts at the main buttons again.
        if (PlayerPrefs.GetString("Next") == "true")
        {
            levelScreen.SetActive(true);
            MenuButtons.SetActive(false);
            PlayerPrefs.SetString("Next", "false");

        }
       


        // Lock k (from 0) hides when "level(k+1)" holds at least k+1; a missing key reads 0, so on
        // first run all nine stay locked. For example "level3" = 3 unlocks LockBtn[2], while 2
        // keeps it.
        if (PlayerPrefs.GetInt("level1") >= 1)
        {
            LockBtn[0].SetActive(false);
        }
        else { LockBtn[0].SetActive(true); }

        if (PlayerPrefs.GetInt("level2") >= 2)
        {
            LockBtn[1].SetActive(false);
        }
        else { LockBtn[1].SetActive(true); }

        if (PlayerPrefs.GetInt("level3") >= 3)
      {
          LockBtn[2].SetActive(false);
      }
      else { LockBtn[2].SetActive(true); }
      if (PlayerPrefs.GetInt("level4") >=4)
      {
          LockBtn[3].SetActive(false);
      }
      else { LockBtn[3].SetActive(true);}
      if (PlayerPrefs.GetInt("level5") >=5)
      {
          LockBtn[4].SetActive(false);
      }
      else { LockBtn[4].SetActive(true); }
      if (PlayerPrefs.GetInt("level6") >=6)
      {
          LockBtn[5].SetActive(false);
      }
      else { LockBtn[5].SetActive(true); }
      if (PlayerPrefs.GetInt("level7") >= 7)
      {
          LockBtn[6].SetActive(false);
      }
      else { LockBtn[6].SetActive(true); }
      if (PlayerPrefs.GetInt("level8") >=8)
      {
          LockBtn[7].SetActive(false);
      }
      else { LockBtn[7].SetActive(true); }
      if (PlayerPrefs.GetInt("level9") >= 9)
      {
          LockBtn[8].SetActive(false);
      }
      else { LockBtn[8].SetActive(true); }

    }
    void Update()
    {
        // Escape also covers the Android back button, which here quits instead of stepping back a
        // panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    private void Start()
    {
		

		// A missing "SOUND" key counts as 1, so sound starts on; the stored state is applied to
		// the listener and the two toggle images.
		if (PlayerPrefs.GetInt("SOUND", 1) == 0)
		{
			AudioListener.pause = true;
			Setting.transform.Find("SoundOn").GetComponent<Image>().sprite = SoundOff;
            Setting.transform.Find("SoundOn").gameObject.SetActive(false);
            Setting.transform.Find("off").gameObject.SetActive(true);
      
		}
		else
		{
			AudioListener.pause = false;
			Setting.transform.Find("off").GetComponent<Image>().sprite = SoundOff;
            Setting.transform.Find("SoundOn").gameObject.SetActive(true);
            Setting.transform.Find("off").gameObject.SetActive(false);
        
		}
	}

public void Play()
  {
        PlayerSelection.SetActive(true);
        Environment.SetActive(true);
        MenuButtons.SetActive(false);
    }
    /// <summary>
    /// Leaving player selection resets the ad gate, so the next carousel move shows an ad again.
    /// </summary>
    public void PlayerPlay()
    {
        PlayerSelection.SetActive(false);
        Environment.SetActive(false);
        levelScreen.SetActive(true);
        once = 0;

}
    public void Playerback()
    {
        PlayerSelection.SetActive(false);
        MenuButtons.SetActive(true);
        Environment.SetActive(false);
        once = 0;

}

    
    /// <summary>
    /// Flips the stored sound setting and mirrors it on AudioListener.pause and the SoundOn and off
    /// children of Setting, which must exist under that panel.
    /// </summary>
    public void SoundButtonClick()
    {
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
        {
            print("Of");
            PlayerPrefs.SetInt("SOUND", 0);
            AudioListener.pause = true;
            Setting.transform.Find("off").gameObject.SetActive(true);
            Setting.transform.Find("SoundOn").gameObject.SetActive(false);
            
        }
        else
        {
            print("ON");
            PlayerPrefs.SetInt("SOUND", 1);
            AudioListener.pause = false;
            Setting.transform.Find("SoundOn").GetComponent<Image>().sprite = SoundOn;
            Setting.transform.Find("SoundOn").gameObject.SetActive(true);
            Setting.transform.Find("off").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Nextbtn and Previousbtn swap the two selection groups, so SelectionGroup needs at least two
    /// entries.
    /// </summary>
    public void Nextbtn()
    {
        SelectionGroup[0].SetActive(false);
        SelectionGroup[1].SetActive(true);
    }
    public void Previousbtn()
    {
        SelectionGroup[0].SetActive(true);
        SelectionGroup[1].SetActive(false);

    }
    public void BackButton()
    {
        // Shows an ad with code 0, then returns to player selection and hides the level screen,
        // settings and both selection groups.
        AdsManager.adsManager.showAds(0);

        PlayerSelection.SetActive(true);
        Environment.SetActive(true);
        levelScreen.SetActive(false);
        Setting.SetActive(false);
        SelectionGroup[0].SetActive(false);
        SelectionGroup[1].SetActive(false);
    }

    public void SettingButton()
    {
        MenuButtons.SetActive(false);
        Setting.SetActive(true);
        AdsManager.adsManager.showAds(2);
    }
    public void SettingBackButton()
    {
        MenuButtons.SetActive(true);
        Setting.SetActive(false);
    }




    /// <summary>
    /// Every id from 1 to 10 loads the same scene 1 and differs only in the number stored under
    /// "Level"; any other id does nothing and leaves the loading panel hidden.
    /// </summary>
    public void LevelsButton(int id)
    {
        if (id == 1)
        {
			Loading.SetActive(true);
            PlayerPrefs.SetInt("Level", 1);
            Application.LoadLevel(1);
		}
        if (id == 2)
        {
            {
                Loading.SetActive(true);
                PlayerPrefs.SetInt("Level", 2);
                Application.LoadLevel(1);
			}
        }
        if (id == 3)
        {
            {
                Loading.SetActive(true);
                PlayerPrefs.SetInt("Level", 3);

               Application.LoadLevel(1);
			}
        }
        if (id == 4)
        {
            {
                Loading.SetActive(true);
                PlayerPrefs.SetInt("Level", 4);



               Application.LoadLevel(1);
			}
        }
        if (id == 5)
        {
            {
                Loading.SetActive(true);
                PlayerPrefs.SetInt("Level", 5);
                                
              Application.LoadLevel(1);
			}
        }
        if (id == 6)
        {
            {
                Loading.SetActive(true);
                PlayerPrefs.SetInt("Level", 6);
                               
               Application.LoadLevel(1);
			}
        }
        if (id == 7)
        {
            {
                Loading.SetActive(true);
                PlayerPrefs.SetInt("Level", 7);
                                
               Application.LoadLevel(1);
			}
        }
        if (id == 8)
        {
            {
                Loading.SetActive(true);
                PlayerPrefs.SetInt("Level", 8);
                               
               Application.LoadLevel(1);
			}
        }
        if (id == 9)
        {
            {
                Loading.SetActive(true);
                PlayerPrefs.SetInt("Level", 9);
                                
               Application.LoadLevel(1);
			}
        }
        if (id == 10)
        {
            {
                Loading.SetActive(true);
                PlayerPrefs.SetInt("Level", 10);
                               
               Application.LoadLevel(1);
			}
        }
    }
    /// <summary>
    /// Moves forward only when an item remains, so at the last index the call is ignored and
    /// displayItems is not run. With three items tempCount stops at 2.
    /// </summary>
    public void nextaction()
    {
        if (tempCount < arrObjs.Length - 1)
        {
            tempCount++;
            displayItems();
        }


    }
    public void prevAction()
    {
        if (tempCount > 0)
        {
            tempCount--;
            displayItems();
        }

    }
    /// <summary>
    /// Activates only the item at tempCount, saves its index as "SelectGun", then shows the buy,
    /// price and play controls for that index.
    /// </summary>
    void displayItems()
    {
        if (once == 0)
        {
            once = 1;
            AdsManager.adsManager.showAds(2);
        }
        for (int i = 0; i < arrObjs.Length; i++)
        {
            if (i == tempCount)
            {
                arrObjs[i].SetActive(true);
                // The value is written and read back at once, so the checks below test the current
                // index.
                PlayerPrefs.SetInt("SelectGun", i);
                // Index 0 costs nothing, so both buy buttons and prices hide; PlayGame is enabled
                // further down.
                if (PlayerPrefs.GetInt("SelectGun") == 0)
                {
                    BuyBtn[0].SetActive(false);
                    BuyBtn[1].SetActive(false);
                    Price[1].SetActive(false);
                    Price[0].SetActive(false);
                }
                if(PlayerPrefs.GetInt("SelectGun") == 1)
                {
                    id = 1;
                    // Ownership is the exact string "two" that Buyitem writes; anything else shows
                    // price 0 and buy button 0.
                    if(PlayerPrefs.GetString("Gun2") == "two")
                    {
                        BuyBtn[0].SetActive(false);
                        PlayGame.SetActive(true);
                        Price[0].SetActive(false);
                        Price[1].SetActive(false);
                        BuyBtn[1].SetActive(false);
                    }
                    else
                    {
                        Price[0].SetActive(true);
                        Price[1].SetActive(false);
                        BuyBtn[0].SetActive(true);
                        BuyBtn[1].SetActive(false);
                        PlayGame.SetActive(false);
                    }
                }
                if (PlayerPrefs.GetInt("SelectGun") == 2)
                {
                    id = 2;
                    // Same check for the second item, against "three", using price 1 and buy
                    // button 1.
                    if (PlayerPrefs.GetString("Gun3") == "three")
                    {
                        
                        BuyBtn[1].SetActive(false);
                        PlayGame.SetActive(true);
                        Price[1].SetActive(false);
                        Price[0].SetActive(false);
                        BuyBtn[0].SetActive(false);
                    }
                    else
                    {
                        Price[1].SetActive(true);
                        Price[0].SetActive(false);
                        BuyBtn[0].SetActive(false);
                        BuyBtn[1].SetActive(true);
                        PlayGame.SetActive(false);
                    }
                }
                if (PlayerPrefs.GetInt("SelectGun") == 0)
                {
                    PlayGame.SetActive(true);
                }
                
            }
            else
            {
                arrObjs[i].SetActive(false);
                

            }
        }
    }
    /// <summary>
    /// Charges 1000 coins for id 1 or 2000 for id 2, records ownership and swaps the buy controls
    /// for PlayGame. With 1500 coins, id 1 leaves 500 and id 2 changes nothing. The coin text is
    /// refreshed in every case.
    /// </summary>
    public void Buyitem()
    {
        print("Buy ids "+id);
        // id starts at 0, so before the carousel selects item 1 or 2 neither branch runs.
        if (id == 1 && PlayerPrefs.GetInt("Coins") >= 1000)
        {
            print("Gun 2");
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 1000);
            PlayerPrefs.SetString("Gun2", "two");
            BuyBtn[0].SetActive(false);
            PlayGame.SetActive(true);
            Price[0].SetActive(false);
        }
        if(id == 2 && PlayerPrefs.GetInt("Coins") >= 2000)
        {
            print("Gun 3");
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 2000);
            PlayerPrefs.SetString("Gun3", "three");
            PlayGame.SetActive(true);
            BuyBtn[1].SetActive(false);
            Price[1].SetActive(false);
        }
        CoinsText.text = "" + PlayerPrefs.GetInt("Coins");
    }
    /// <summary>
    /// Opens the external page for values 1 to 5; other values open nothing.
    /// </summary>
    public void OpenLink(int value)
    {
        if(value == 1)
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.snake.simulator");
        }
        if (value == 2)
        {
            Application.OpenURL("https://store.example/apps/developer?id=Example%20Studio");
        }
        if (value == 3)
        {
            Application.OpenURL("https://social.example/examplestudio");
        }
        if (value == 4)
        {
            Application.OpenURL("https://social.example/u/1/examplestudio");
        }
        if (value == 5)
        {
            Application.OpenURL("https://social.example/examplestudio_news");
        }
    }
}
