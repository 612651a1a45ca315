/*
 * Makes the camera follow a target object upward only, and turns the height it reaches into a
 * score and a sky colour. InstancePlayerObj must set the target before LateUpdate does anything,
 * and Start caches the saved high score and gives the camera a solid background colour. Each late
 * frame the camera rises to stay 1.5 units above the player but never moves down, and it reports
 * and stores the score as it rises. It also yaws when the player moves beyond x ±3 and adds random
 * jolts while shaking is on.
 */
using System;
using UnityEngine;

[Serializable]
public class Camera_tracking : MonoBehaviour
{
    private GameObject target = null;

    private float Max_Camera_height;
    private float tiltAngle = 30.0f;

    /// <summary>
    /// Read once in Start, so every score in this scene is compared with the high score from scene
    /// start, not with any saved later.
    /// </summary>
    private int Saved_HighScore;
    private float up_scroll_positon = 1.5f;
    public int shake_on = 0;

    public Color color1 = Color.black;
    public Color color2 = Color.black;
    public float duration = 3.0f;
    Camera _Camera;
    /// <summary>
    /// At 1 the background blends from color1 to color2; when the blend reaches its end this
    /// becomes 2 and the background stays black.
    /// </summary>
    private int _sky_type = 1;

    public void InstancePlayerObj(GameObject PlayerObj)
    {
        target = PlayerObj;
    }

    public void Start()
    {
        Saved_HighScore = PlayerPrefs.GetInt("HighScore");
        _Camera = GetComponent<Camera>();
        _Camera.clearFlags = CameraClearFlags.SolidColor;

    }

    // Update is called once per frame
    public void LateUpdate()
    {
        if (target)
        {
            float pl_height = target.transform.position.y;
            float cam_height = this.transform.position.y;

            // The score is ten per unit above y 2, truncated: a camera at y 5.37 gives 3.37 * 10 =
            // 33.7, so 33.
            float cam_height_ten = (this.transform.position.y - 2) * 10;
            int int_cam_height = (int)cam_height_ten;

            Vector3 camVec = new Vector3(0, pl_height + up_scroll_positon - this.transform.position.y, target.transform.position.z - (this.transform.position.z + 14));

            float _colorStep;
            // PingPong over duration gives a step from 0 to 1; with duration 3 the step reaches 1
            // when cam_height * 0.05 hits 3, near camera height 60.
            if (_sky_type == 2) _colorStep = 0;
            else _colorStep = Mathf.PingPong(cam_height * 0.05f, duration) / duration;

            if (_colorStep > 0.999f) _sky_type++;

            if (_sky_type == 1) { _Camera.backgroundColor = Color.Lerp(color1, color2, _colorStep); }
            else _Camera.backgroundColor = Color.black;

            // If the player falls back, the camera keeps its position and no score is sent or
            // saved.
            if (pl_height + up_scroll_positon > cam_height)
            {
                float FlyHight = pl_height + up_scroll_positon;
                this.transform.position = new Vector3(this.transform.position.x, FlyHight, this.transform.position.z);

                // The UI object must be named UI_Score, and it gets the new score on every frame
                // the camera rises.
                GameObject.Find("UI_Score").SendMessage("ShowNumbers_left", int_cam_height);
                if (this.Saved_HighScore < int_cam_height)
                {
                    PlayerPrefs.SetInt("HighScore", int_cam_height);
                }
                PlayerPrefs.SetInt("Now_Score", int_cam_height);
            }
            else
            {
                if (pl_height < 0) Max_Camera_height = pl_height;

            }

            if (target.transform.position.x < -3)
            {
                // The yaw speed grows with distance from centre: x = -4 gives (-4 - 5) * 0.02 =
                // -0.18 degrees per frame, applied only while the yaw is within 10 degrees of
                // zero.
                Vector3 CamRot = new Vector3(0, (target.transform.position.x - 5) * .02f, 0);

                if (this.transform.eulerAngles.y > 350 || this.transform.eulerAngles.y < 10) this.transform.Rotate(CamRot, Space.World);
            }
            else if (target.transform.position.x > 3)
            {
                Vector3 CamRot = new Vector3(0, (target.transform.position.x + 5) * .02f, 0);
                if (this.transform.eulerAngles.y > 350 || this.transform.eulerAngles.y < 10) this.transform.Rotate(CamRot, Space.World);
            }
            else
            {
                Vector3 restore;
                // Inside the ±3 band the yaw eases back toward zero at 4 degrees per second from
                // either side and stops once it is within 0.3 degrees.
                if (this.transform.eulerAngles.y > 349) restore = new Vector3(0, Time.deltaTime * 4, 0);
                else if (this.transform.eulerAngles.y > 0.3f && this.transform.eulerAngles.y < 11) restore = new Vector3(0, Time.deltaTime * -4, 0);
                else restore = new Vector3(0, 0, 0);
                this.transform.Rotate(restore);
            }

            // Shake_camera sets this flag, and while it is 1 each frame adds a small random world
            // rotation scaled by frame time.
            if (this.shake_on == 1)
            {
                var currentStrength = -10 * Time.deltaTime;
                this.transform.Rotate(UnityEngine.Random.insideUnitCircle * currentStrength, Space.World);
            }

        }

    }

    public void Shake_camera(int val)
    {
        this.shake_on = val;
    }


}
