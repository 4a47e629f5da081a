/*
 * Runs a daily login reward ladder kept in PlayerPrefs. On first launch it stamps the current
 * time; Start then measures the days since that stamp and, after two seconds, unlockReward may
 * advance the claim count by one, add cash, restamp the time and open the reward panel, while
 * rewardPanelFunc shows one icon per claim counted. Each step waits longer than the last: the next
 * claim needs as many days since the previous claim as claims already made.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeRewardTest : MonoBehaviour {

    public GameObject rewardPanel;
    public Text totalCashText;
    public static TimeRewardTest instance;
    DateTime currentDate;
    DateTime oldDate;
    /// <summary>
    /// Days, with fraction, from the stored stamp to this Start; unlockReward reads it later.
    /// </summary>
    double daysSinceClaim;

    //RewardIcon show
    public GameObject[] rewardIcon;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        // A missing key reads as 0, so this branch runs on first launch only and stores the
        // starting stamp.
        if (PlayerPrefs.GetInt("oneTimeTime") == 0)
        {
           
            // ToBinary keeps the DateTime kind, so FromBinary below rebuilds the same local time.
            PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetInt("oneTimeTime", 1);
        }
        currentDate = System.DateTime.Now;
        DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString")));
        print("oldDate: " + oldDate);
        TimeSpan difference = currentDate.Subtract(oldDate);
        print("Difference: " + difference);
        // TotalDays is fractional: 36 hours since the stamp gives 1.5.
        daysSinceClaim=currentDate.Subtract(oldDate).TotalDays;
        print("REsult: " + daysSinceClaim);
        Invoke("unlockReward",2f);
        Invoke("rewardPanelFunc", 2f);
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    public void rewardPanelFunc()
    {
        // Icons at indexes 0 to the claim count minus one are shown, so rewardIcon needs as many
        // entries as claims, seven after the last step.
        for(int i = 0; i < PlayerPrefs.GetInt("totalRewardGet"); i++)
        {
            rewardIcon[i].SetActive(true);
        }
    }
    void unlockReward()
    {
        // The tests on the saved count are chained, so one branch at most runs per call; payouts
        // rise 500, 600, 700, 800, 900, 1000, then 1500, and a count of 7 or more matches no
        // branch, ending the ladder.
        if (PlayerPrefs.GetInt("totalRewardGet") == 6)
        {
            if (daysSinceClaim >= 6)
            {
                PlayerPrefs.SetInt("totalRewardGet", 7);
                // Restamping resets the wait, so each gap counts from the latest claim, not from
                // first launch.
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int totalCashTemp = PlayerPrefs.GetInt("totalCash");
                totalCashTemp = totalCashTemp + 1500;
                PlayerPrefs.SetInt("totalCash", totalCashTemp);
                rewardPanel.SetActive(true);
            }
        }
        else  if (PlayerPrefs.GetInt("totalRewardGet") == 5)
            {
            if (daysSinceClaim >=5)
            {
                PlayerPrefs.SetInt("totalRewardGet", 6);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int totalCashTemp = PlayerPrefs.GetInt("totalCash");
                totalCashTemp = totalCashTemp + 1000;
                PlayerPrefs.SetInt("totalCash", totalCashTemp);
                rewardPanel.SetActive(true);
            }
               
   }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 4)
        {
            if (daysSinceClaim >= 4)
            {
                PlayerPrefs.SetInt("totalRewardGet", 5);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int totalCashTemp = PlayerPrefs.GetInt("totalCash");
                totalCashTemp = totalCashTemp + 900;
                PlayerPrefs.SetInt("totalCash", totalCashTemp);
                rewardPanel.SetActive(true);
            }
        }
          else  if (PlayerPrefs.GetInt("totalRewardGet") == 3)
            {
            if (daysSinceClaim >=3)
            {
                PlayerPrefs.SetInt("totalRewardGet", 4);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int totalCashTemp = PlayerPrefs.GetInt("totalCash");
                totalCashTemp = totalCashTemp + 800;
                PlayerPrefs.SetInt("totalCash", totalCashTemp);
                rewardPanel.SetActive(true);
            }
               
        }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 2)
            {

            if (daysSinceClaim >=2)
                {
                PlayerPrefs.SetInt("totalRewardGet", 3);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int totalCashTemp = PlayerPrefs.GetInt("totalCash");
                totalCashTemp = totalCashTemp + 700;
                PlayerPrefs.SetInt("totalCash", totalCashTemp);
                rewardPanel.SetActive(true);
                }
                    

            }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 1)
        {
           
            // Example: count 1 with a stamp 1.2 days old passes, the count becomes 2, 600 cash is
            // added and the two-day wait for the next step begins now.
            if (daysSinceClaim >= 1)
            {
                PlayerPrefs.SetInt("totalRewardGet", 2);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int totalCashTemp = PlayerPrefs.GetInt("totalCash");
                totalCashTemp = totalCashTemp + 600;
                PlayerPrefs.SetInt("totalCash", totalCashTemp);
                rewardPanel.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("totalRewardGet") == 0)
        {
            // This holds for any stamp not in the future, so the first reward comes on first
            // launch.
            if (daysSinceClaim >= 0)
            {
                PlayerPrefs.SetInt("totalRewardGet", 1);
                PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
                int totalCashTemp = PlayerPrefs.GetInt("totalCash");
                totalCashTemp = totalCashTemp + 500;
                PlayerPrefs.SetInt("totalCash", totalCashTemp);
                rewardPanel.SetActive(true);
            }
        }
    }
    public void closeReward()
    {
        rewardPanel.SetActive(false);
    }
}
