using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The confirm dialog that UIData.ShowUI puts on the Canvas: a label, a video mark and yes/no
/// buttons.
/// </summary>
public class MyDelegate : MonoBehaviour {

    public Text Label;
    public GameObject VideoMark;

    public string MyLabeStr;
    public bool VideoBool;
    public UIData.MyYse Yes;

    public void Refresh()
    {
        Label.text = MyLabeStr;
        VideoMark.SetActive(VideoBool);
    }

    public void OnYes()
    {
        Yes();
        Destroy(gameObject);
    }

    public void OnNo()
    {
        Destroy(gameObject);
    }
}
