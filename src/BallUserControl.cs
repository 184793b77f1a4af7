using UnityEngine;

public class BallUserControl : MonoBehaviour
{
    private Ball ball;                            // the ball controlled by the player
    private Vector3 move;                              // the world-relative desired move direction, calculated from the camForward and user input.
    private Transform cam;                  // A reference to the main camera in the scenes transform
    private Vector3 camForward;             // The current forward direction of the camera
    private bool jump;                                 // whether the jump button is currently pressed

    /// <summary>
    /// Missing main camera is only warned about; Update then falls back to world axes instead of
    /// failing.
    /// </summary>
    private void Awake()
    {
        // Set up the reference.
        ball = GetComponent<Ball>();

        // get the transform of the main camera
        if (Camera.main != null)
        {
            cam = Camera.main.transform;
        }
        else
        {
            Debug.LogWarning(
                "Warning: no main camera found. Ball needs a Camera tagged \"MainCamera\", for camera-relative controls.");
        }
    }


    private void Update()
    {
        // Get the axis and jump input.
        jump = Input.GetButton("Jump");
       float h = Input.GetAxis("Horizontal");
        float v = Input.GetAxis("Vertical");

        // calculate move direction to pass to character
        if (cam != null)
        {
            // calculate camera relative direction to move:
            camForward = Vector3.Scale(cam.forward, new Vector3(1, 0, 1)).normalized;
            // Normalizing keeps diagonals from being faster: h=1, v=1 gives length 1, not about
            // 1.41.
            move = (v * camForward + h * cam.right).normalized;
        }
        else
        {
           move = (v*Vector3.forward + h*Vector3.right).normalized;   
        }
    }


    /// <summary>
    /// Input is read every frame in Update but applied to the ball on the physics step.
    /// </summary>
    private void FixedUpdate()
    {
        // Call the Move function of the ball controller
        ball.Move(move, jump);
    }
}
