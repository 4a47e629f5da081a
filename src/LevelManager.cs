/*
 * Sets up a gameplay scene for the saved level and reports when it is won. Awake removes every gun
 * except the one GuiManager.GunSelect saved. Start activates the enemy group for CurrentLevel and
 * takes its child count as the kill target. BadNPCKilled counts kills, and at the target it calls
 * GuiManager.instance.OnComplete three seconds later.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{

    public static LevelManager instance
    { get; set; }

    public GameObject logic;
    int enemyKilled;
    float timeAvailable;

    public GameObject[] EnemyParentObject;

    public GameObject[] guns;
    void Awake()
    {
        gunHave();
        instance = this;
    }

    void Start()
    {
        LevelActiveCheck();
        // The off-screen indicator logic is switched on two seconds after the scene starts.
        Invoke("offScreenIndicatorEnable", 2f);
    }

    public void offScreenIndicatorEnable()
    {
        logic.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void gunHave()
    {
        int gunIndex = PlayerPrefs.GetInt("gunSelectedIndex");


        // guns needs four entries. The saved gun (0 if none was ever saved) keeps its scene
        // setting, and the other three lose haveWeapon.
        for (int i = 0; i <= 3; i++)
        {
            if (gunIndex == i)
            {

            }
            else
            {
                guns[i].GetComponent<WeaponBehavior>().haveWeapon = false;
            }
        }
    }
    int enemiesToKill = 0;
    public void LevelActiveCheck()
    {

        // Each chapter reuses the five enemy groups. Levels 1–5, 6–10 and 11–15 all map to groups
        // 0–4; for example, level 8 gives 8 - 5 = 3, which is group 2. Level 0 activates no group
        // and leaves the target at 0.
        if (PlayerPrefs.GetInt("CurrentLevel") <= 5)
        {
            for (int i = 0; i < 5; i++)
            {
                if (PlayerPrefs.GetInt("CurrentLevel") == i + 1)
                {
                    EnemyParentObject[i].SetActive(true);
                    enemiesToKill = EnemyParentObject[i].transform.childCount;
                }
                else
                {
                    EnemyParentObject[i].SetActive(false);
                }
            }
        }
        else if (PlayerPrefs.GetInt("CurrentLevel") <= 10 && PlayerPrefs.GetInt("CurrentLevel") > 5)
        {

            for (int i = 0; i < 5; i++)
            {
                if ((PlayerPrefs.GetInt("CurrentLevel") - 5) == i + 1)
                {
                    EnemyParentObject[i].SetActive(true);
                    enemiesToKill = EnemyParentObject[i].transform.childCount;
                }
                else
                {
                    EnemyParentObject[i].SetActive(false);
                }
            }
        }
        else if (PlayerPrefs.GetInt("CurrentLevel") <= 15 && PlayerPrefs.GetInt("CurrentLevel") > 10)
        {

            for (int i = 0; i < 5; i++)
            {
                if ((PlayerPrefs.GetInt("CurrentLevel") - 10) == i + 1)
                {
                    EnemyParentObject[i].SetActive(true);
                    enemiesToKill = EnemyParentObject[i].transform.childCount;
                }
                else
                {
                    EnemyParentObject[i].SetActive(false);
                }
            }
        }
    }

    public void BadNPCKilled()
    {
        enemyKilled++;
        // The exact match fires the delayed completion once. With a target of 0 it never fires,
        // since the first kill already makes the count 1.
        if (enemyKilled == enemiesToKill)
        {
            Invoke("CompleteDelayed", 3f);
        }
    }

    void CompleteDelayed()
    {
        GuiManager.instance.OnComplete();
    }

}
