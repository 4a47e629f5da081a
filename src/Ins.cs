/*
 * Asks the shared UIData to show its banner each time this is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ins : MonoBehaviour {
    private void OnEnable()
    {
        UIData._Instance.ShowAdBanner();
    }
}
