/*
 * Spins its object slowly around its own up axis every frame and lets the mouse add to that:
 * dragging with the left button turns it around the world up axis, and dragging with the middle
 * button moves it along its forward direction. Each drag is measured from where its button went
 * down, converted to viewport units, so the offset keeps acting while the button stays held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SlowlyRotateCamera : MonoBehaviour
{
    private Vector3 mouseOrigin;

    private bool isPanning;

    private bool isRotating;

    private bool isZooming;

    public float turnSpeed = 4.0f;

    public float panSpeed = 4.0f;

    public float zoomSpeed = 4.0f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins the camera very slowly.
        transform.Rotate(Vector3.up * Time.deltaTime * 4f);

        //检测是不是按着这三个键
        if (Input.GetMouseButtonDown(0))
        {
            this.mouseOrigin = Input.mousePosition;
            this.isRotating = true;
        }
        if (Input.GetMouseButtonDown(1))
        {
            this.mouseOrigin = Input.mousePosition;
            this.isPanning = true;
        }
        if (Input.GetMouseButtonDown(2))
        {
            this.mouseOrigin = Input.mousePosition;
            this.isZooming = true;
        }
        // A flag clears as soon as its button is no longer held, so a drag ends on release even if
        // the up event was missed.
        if (!Input.GetMouseButton(0))
        {
            this.isRotating = false;
        }
        if (!Input.GetMouseButton(1))
        {
            this.isPanning = false;
        }
        if (!Input.GetMouseButton(2))
        {
            this.isZooming = false;
        }

        if (this.isRotating)
        {
            // The offset is taken from the press point, not the previous frame, so holding still
            // after dragging keeps turning; a drag of half the screen width turns about 2 degrees
            // per frame at turnSpeed 4.
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - this.mouseOrigin);
            this.transform.RotateAround(this.transform.position, Vector3.up, pos.x * this.turnSpeed);
            //交换鼠标的X轴旋转摄像机的上方
        }

        if (this.isPanning)
        {
            
        }

        if (this.isZooming)
        {
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - this.mouseOrigin);
            // Moving the mouse above the press point gives positive y and moves forward in world
            // space; below it moves backward.
            Vector3 move = pos.y * this.zoomSpeed * this.transform.forward;
            transform.Translate(move, Space.World);
        }
    }
}
