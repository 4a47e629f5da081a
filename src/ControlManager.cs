/*
 * Turns UI button press and release callbacks into hold and press flags on a shared InputControl,
 * so on-screen buttons drive the same input state. Awake publishes the component through a static
 * instance, and Start toggles sprinting once at load.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlManager : MonoBehaviour {
    public static ControlManager instance;
    public InputControl inputInstance;
    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // FindGameObjectWithTag returns null when no object is tagged Player, and reading name on
        // that throws, so Start then stops before RunDown.
        Debug.Log("Name " + GameObject.FindGameObjectWithTag("Player").name);
       
            RunDown();
   
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void FireDown()
    {
        inputInstance.fireHold = true;
    }
    public void FireUp()
    {
        inputInstance.fireHold = false;
    }
    public void UseDown()
    {
        Debug.Log("use ");
        inputInstance.useHold = true;
        inputInstance.usePress = true;
     
    }
    public void UseUp()
    {
        inputInstance.useHold = false;
        inputInstance.usePress = false;
    }
    public void ZoomDown()
    {
        inputInstance.zoomHold = true;
        inputInstance.zoomPress = true;
        RunDown();
    }
    public void ZoomUp()
    {
        inputInstance.zoomHold = false;
        inputInstance.zoomPress = false;

    }
    /// <summary>
    /// Reload and weapon switch set only a press flag, which stays set until the matching release
    /// call clears it.
    /// </summary>
    public void ReloadDown()
    {
        inputInstance.reloadPress = true;
    }
    public void ReloadUp()
    {
        inputInstance.reloadPress = false;
    }

    public void JumpDown()
    {
        inputInstance.jumpHold = true;
        inputInstance.jumpPress = true;
      
    }
    public void JumpUp()
    {
        inputInstance.jumpHold = false;
        inputInstance.jumpPress = false;
    }

    public void SwitchWeaponDown()
    {
        Debug.Log("Switch Down ");
        inputInstance.selectNextPress = true;
    }
    public void SwitchWeaponUp()
    {
        Debug.Log("Switch Up ");
        inputInstance.selectNextPress = false;
    }

    /// <summary>
    /// This flips the flag rather than setting it, so each call reverses sprinting; because Start
    /// and ZoomDown both call it, pressing zoom turns sprint off if it was on and on if it was off.
    /// </summary>
    public void RunDown()
    {
        inputInstance.sprintHold = !inputInstance.sprintHold;

    }
    public void RunUp()
    {

    }
}
