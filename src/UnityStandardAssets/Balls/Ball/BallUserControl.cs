/*
 * Turns button presses into a camera-relative move direction for the Ball on the same object, and
 * also handles pausing, scene loading and turning the camera rig. UI buttons call the public
 * methods, which only change h, v, the Rigidbody's angular speed cap or the rig. Update turns h
 * and v into move each frame, and FixedUpdate hands move to Ball.Move each physics step.
 */
using System;
using UnityEngine.Advertisements;

namespace UnityStandardAssets.Balls.Ball
{
    public class BallUserControl : UnityEngine.MonoBehaviour
    {
        private Ball ball;                          // Reference to the ball controller.
        private UnityEngine.Vector3 move;                           // the world-relative desired move direction, calculated from the camForward and user input.
        public UnityEngine.GameObject LoadingScreen;
        private UnityEngine.Transform cam;                          // A reference to the main camera in the scenes transform
        private UnityEngine.Vector3 camForward;                     // The current forward direction of the camera
        private bool jump;
        private float h;
        private float v;
        private void Awake()
        {
            UnityEngine.Screen.sleepTimeout = -1;
            LevelSelection.lev = false;
            if (Advertisement.isSupported)
            {
                Advertisement.Initialize("YOUR_GAME_ID", false);
            }
            // Time.timeScale survives scene loads, so a level reloaded from the pause state would
            // stay frozen without this.
            UnityEngine.Time.timeScale = 1;
            finishScript.LevelDone = false;
            // Set up the reference.
            ball = GetComponent<Ball>();
            // get the transform of the main camera
            if (UnityEngine.Camera.main != null)
            {
                cam = UnityEngine.Camera.main.transform;
            }
            else
            {
                UnityEngine.Debug.LogWarning(
                    "Warning: no main camera found. Ball needs a Camera tagged \"MainCamera\", for camera-relative controls.");
            }
        }


        private void Update()
        {
            // calculate move direction to pass to character
            if (cam != null)
            {
                // calculate camera relative direction to move:
                camForward = UnityEngine.Vector3.Scale(cam.forward, new UnityEngine.Vector3(1, 0, 1)).normalized;
                // Only the signs of h and v matter after normalizing: h = 6, v = -6 gives a
                // 45-degree diagonal of length 1, and h = v = 0 leaves move at zero.
                move = v * camForward + h * cam.right;
                move.Normalize();

            }
            else
            {
                // we use world-relative directions in the case of no main camera
                move = v * UnityEngine.Vector3.forward + h * UnityEngine.Vector3.right;
                move.Normalize();
            }

        }


        private void FixedUpdate()
        {
            // pass all parameters to the character control script
            ball.Move(move, jump);
            jump = false;
        }
        /// <summary>
        /// Lowers the angular speed cap by 0.2 every 0.1 s while it is between 0 and 3, so from 2
        /// it keeps going until it drops below zero. A Move call sets the cap to 55, which is out
        /// of range, so the pending call ends the chain.
        /// </summary>
        private void RemoveVelocity()
        {
            if (GetComponent<UnityEngine.Rigidbody>().maxAngularVelocity >= 0 && GetComponent<UnityEngine.Rigidbody>().maxAngularVelocity <= 3)
            {
                GetComponent<UnityEngine.Rigidbody>().maxAngularVelocity = GetComponent<UnityEngine.Rigidbody>().maxAngularVelocity - .2f;
                Invoke("RemoveVelocity", 0.1f);
            }
        }
        public void resetAll()
        {
            // Clearing h and v stops the input, and the shrinking cap slows the ball gradually
            // instead of stopping it at once.
            h = 0f;
            v = 0f;
            GetComponent<UnityEngine.Rigidbody>().maxAngularVelocity = 2;
            Invoke("RemoveVelocity", 0.1f);
           
        }
         public void MoveUp()
        {
            // Each press adds 6 instead of setting v, so up then down cancels back to zero; the
            // cap of 55 undoes resetAll's lowering.
            GetComponent<UnityEngine.Rigidbody>().maxAngularVelocity = 55;
             v = v + 6;
        }
        public void MoveDown()
        {
            GetComponent<UnityEngine.Rigidbody>().maxAngularVelocity = 55;
            v = v - 6;
        }
        public void MoveLeft()
        {
            GetComponent<UnityEngine.Rigidbody>().maxAngularVelocity = 55;
            h = h - 6;
        }
        public void MoveRight()
        {
            GetComponent<UnityEngine.Rigidbody>().maxAngularVelocity = 55;
            h = h + 6;
        }
        public void RotateRight()
        {
            // Turns the camera's grandparent, so cam must exist and have two parent levels; Update
            // then reads the new cam.forward and cam.right.
            cam.transform.parent.transform.parent.transform.Rotate(0, -90 , 0 );
        }
        public void RotateLeft()
        {
            cam.transform.parent.transform.parent.transform.Rotate(0, 90, 0);
        }
        public void restart()
        {
             LoadingScreen.gameObject.SetActive(true);
            // LoadLevel finishes after this frame, so the next line still runs in the old scene.
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
            finishScript.LevelDone = false;
        }
        public UnityEngine.GameObject PausePanel;
        public void pause()
        {
            PausePanel.SetActive(true);
            // A time scale of 0 stops FixedUpdate, so the ball freezes until resume sets it back
            // to 1.
            UnityEngine.Time.timeScale = 0f;
          
        }
        public void resume()
        {
           
            gameOver.GameIsOver = false;
            PausePanel.SetActive(false);
            UnityEngine.Time.timeScale = 1;
        }
        public void taketomainmenu()
        {
             LoadingScreen.gameObject.SetActive(true);
             UnityEngine.Application.LoadLevel(0);
        }
        public void taketolevelmenu()
        {
            LoadingScreen.gameObject.SetActive(true);
            LevelSelection.lev = true;
            UnityEngine.Application.LoadLevel(0);
        }
        public void Rateus(string link)
        {
            UnityEngine.Application.OpenURL(link);
        }

        private void OnCollisionEnter(UnityEngine.Collision other)
        {
            if (other.gameObject.tag == "attach")
            {
                UnityEngine.Debug.Log("f");
                // While the ball is a child of an object tagged attach, it moves with that object;
                // OnCollisionExit removes the parent again.
                transform.parent = other.transform;
            }
        }

        private void OnCollisionExit(UnityEngine.Collision other)
        {
            if (other.gameObject.tag == "attach")
            {

                transform.parent = null;
            }
        }
        private void OnTriggerEnter(UnityEngine.Collider other)
        {
            if (other.gameObject.tag == "Rotate")
            {

                // Hiding the trigger means each one tilts the rig only once; a Rotateback trigger
                // applies the opposite 40-degree tilt.
                cam.transform.parent.transform.parent.transform.Rotate(40, 0, 0);
                other.gameObject.SetActive(false);

            }
            if (other.gameObject.tag == "Rotateback")
            {

                cam.transform.parent.transform.parent.transform.Rotate(-40, 0, 0);
                other.gameObject.SetActive(false);

            }
        }
    }
}
