using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Singleton holder for ad calls; the latest awakened instance replaces any earlier one.
/// </summary>
public class UnityAds : MonoBehaviour {

    public static UnityAds instance { get; set; }
    void Awake()
    {
        instance = this;

    }
    // Use this for initialization
    void Start () {   

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ShowUnityAd()
    {
    }
}
