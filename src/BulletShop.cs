/*
 * Shows the saved cash total every frame and reveals a reload button once the current weapon has
 * no ammo and no bullets left; the reload call trades 100 saved cash for 60 ammo.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletShop : MonoBehaviour
{
    public GameObject reloadButton;
    public Text totalCashText;
    public Text totalCashTextAni;
    // Use this for initialization
    void Start()
    {
        reloadButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        totalCashText.text = PlayerPrefs.GetInt("totalCash") + string.Empty;
        if (PlayerWeapons.instance.CurrentWeaponBehaviorComponent.ammo == 0 && PlayerWeapons.instance.CurrentWeaponBehaviorComponent.bulletsLeft == 0)
        {
            reloadButton.SetActive(true);
        }
    }

    public void reloadThroughCashFun()
    {
        Debug.Log("I0000000000nterecting");
        int cash = PlayerPrefs.GetInt("totalCash");
        // At least 100 is needed: with 250 saved the balance becomes 150 and ammo rises by 60,
        // while with 99 nothing changes.
        if (cash >= 100)
        {
            cash = cash - 100;
            PlayerPrefs.SetInt("totalCash", cash);
            reloadButton.SetActive(true);
            this.totalCashTextAni.gameObject.SetActive(true);
            PlayerWeapons.instance.CurrentWeaponBehaviorComponent.ammo = PlayerWeapons.instance.CurrentWeaponBehaviorComponent.ammo + 60;
            reloadButton.SetActive(false);
        }
    }
}
