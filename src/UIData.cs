/*
 * Keeps one persistent object that forwards native calls by method name to the Android activity,
 * stores a callback for the video call, adds cash, tracks calendar days and builds dialog prefabs
 * on the scene Canvas. Awake keeps the first instance across scene loads and destroys later
 * copies, while the Java activity handle is static and fetched once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class UIData : MonoBehaviour {

    public delegate void MyYse();
    public delegate void VideoCallBacks();

    public VideoCallBacks VideoCall;

    public static UIData _Instance = null;
    public static AndroidJavaObject s_jo;

    public GameObject Ga;

    void Awake()
    {
        // Runs before the duplicate check, so a copy about to be destroyed still records today.
        if (isNewDay())
        {
            print("新的一天");
        }
        if (_Instance == null)
        {
            _Instance = this;
            DontDestroyOnLoad(gameObject);
            print("awake");
        }
        else
        {
            Destroy(gameObject);
        }
        // Also runs for a copy being destroyed; the null check inside keeps the handle from being
        // fetched again.
        AndroidSingle();
    }

    public void AndroidSingle()
    {
        if (s_jo == null)
        {
            AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
            if (s_jo == null)
                Debug.LogError("get static object fail***");
            else
                Debug.Log("jni init finish");
        }
    }

    public void ShowAd()
    {
        // Each of these calls needs s_jo set by AndroidSingle, and invokes the Java method of that
        // name on the activity.
        s_jo.Call("TableScreenAd");
        Debug.Log("显示插屏广告");
    }

    public void ShowVideoAd(VideoCallBacks cb)
    {
        s_jo.Call("VideoAd");
        // Kept so a later VideoCallback call runs it; a new call replaces the previous callback.
        VideoCall = cb;
        Debug.Log("显示视频广告");
    }

    public void ShowAdBanner()
    {
        s_jo.Call("TableScreenAdBanner");
        Debug.Log("显示插屏广告");
    }
    public void HideBanner()
    {
        s_jo.Call("HideBanner");
        Debug.Log("隐藏HideBanner");
    }

    public void MoreGame()
    {
       s_jo.Call("MoreGame");
        Debug.Log("显示MoreGame");
    }

    public void YSZC()
    {
        s_jo.Call("YSZC");
        Debug.Log("显示YSZC");
    }

    public void VideoCallback()
    {
        VideoCall();

    }

    public void AddCoin(int num)
    {
        PlayerPrefs.SetInt("totalCash", PlayerPrefs.GetInt("totalCash") + num);
    }

    public static bool isNewDay()
    {
        // Every seen date lives in one string joined by '/': a date already present returns false,
        // otherwise it is appended and true comes back, so only the first call each day is true.
        if (!PlayerPrefs.GetString("AllDay").Contains(DateTime.Now.ToLongDateString()))
        {
            string all = PlayerPrefs.GetString("AllDay");
            PlayerPrefs.SetString("AllDay", all + '/' + DateTime.Now.ToLongDateString());
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// 对话窗体的样子
    /// </summary>
    /// <param name="lable">是显示的内容</param>
    /// <param name="video">true表示显示广告，false表示不显示广告</param>
    /// <param name="Yes">true按钮之后的回调函数</param>
    public void ShowUI(string lable, bool video, MyYse Yes)
    {
        Transform t = GameObject.Find("Canvas").transform;
        GameObject g = Instantiate<GameObject>(Ga, new Vector3(0, 0, 0), Quaternion.identity, t);
        g.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        g.GetComponent<MyDelegate>().MyLabeStr = lable;
        g.GetComponent<MyDelegate>().VideoBool = video;
        // Wrapping Yes lets the dialog call its callback even when none was given.
        g.GetComponent<MyDelegate>().Yes = () =>
        {
            if (Yes != null)
            {
                Yes();
            }
        };
        g.GetComponent<MyDelegate>().Refresh();
    }
}
