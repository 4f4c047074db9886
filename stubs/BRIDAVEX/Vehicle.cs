// Stand-in for the vehicle physics package, which in the game drives the car through the engine's
// physics and isn't rebuilt: the fields the car scripts set and read, and the engine sound switch.
using UnityEngine;

namespace BRIDAVEX
{
    public class WheelData
    {
        public Vector3 velocity;
    }

    public class VehicleController : MonoBehaviour
    {
        public float maxSpeedForward = 50;
        public float maxSpeedReverse = 20;
        public float steerInput;
        public float throttleInput;
        public float brakeInput;
        public float handbrakeInput;
        public WheelData[] wheelData = { new WheelData(), new WheelData(), new WheelData(), new WheelData() };
    }

    public class VehicleAudio : MonoBehaviour
    {
        public bool soundOpen = true;

        public void OpenSound()
        {
            soundOpen = true;
        }

        public void CloseSound()
        {
            soundOpen = false;
        }
    }
}
