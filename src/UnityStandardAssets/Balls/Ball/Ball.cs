using UnityEngine;

namespace UnityStandardAssets.Balls.Ball
{
    public class Ball : MonoBehaviour
    {
        public float MovePower = 5;                 // The push toward the wanted direction, each physics step.
        public float JumpPower = 2;                 // The upward push of a jump.

        public void Move(Vector3 moveDirection, bool jump)
        {
            // Push the ball so it rolls toward the camera-relative direction.
            GetComponent<Rigidbody>().AddForce(moveDirection*MovePower);

            if (jump)
            {
                GetComponent<Rigidbody>().AddForce(Vector3.up*JumpPower);
            }
        }
    }
}
