/*
 * Hides its own object 0.2 seconds after CloseTextYA is called.
 */
using UnityEngine;

public class CloseTextYeYA : MonoBehaviour {

	
	public void CloseTextYA()
    {
        Invoke("Closing", 0.2f);
    }
    void Closing()
    {
        this.gameObject.SetActive(false);
    }
}
