using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Refreshes the Text on this object with the saved coin balance every frame.
/// </summary>
public class CoinNum : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        this.gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("totalCash").ToString();
    }

}
