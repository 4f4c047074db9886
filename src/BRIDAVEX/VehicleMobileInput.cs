/*
 * Takes steering, throttle, brake and handbrake values written by other code, clamps them each
 * frame and passes them to a VehicleController, which is taken from the same object if none is
 * assigned. Throttle is shaped by the gear state, and it also scales the controller's speed caps
 * from baselines captured in Start. A brake-light child is toggled by the brake value, and the
 * sound methods forward to two audio components found in OnEnable.
 */
using UnityEngine;

namespace BRIDAVEX
{
    /// <summary>
    /// Car Mobile Input
    /// </summary>
    public class VehicleMobileInput : MonoBehaviour 
    {
        public VehicleController target;
        private CarSoundController m_CarSoundController;
        private VehicleAudio m_VehicleAudio;
       
        public float steerInput;                          
        private float handbrakeInput;                    
        public float throlleInput;                        
        public float brakeInput;                          
        public bool continuousForwardAndReverse = true;     
        public Transform brakeLight;
        private float maxForwardSpeed;
        private float maxReverseSpeed;
        public bool IsChanged = false;
        private GEARSTATE gearState = GEARSTATE.FORWARD;
        public GEARSTATE GearState {
            get { return gearState; }
            set {
                // IsChanged is set only on a real gear change, and this class never clears it.
                if(gearState != value) {
                    gearState = value;
                    IsChanged = true;
                }
            }
        }

        private void OnEnable()
        {
            
            if (target == null)
            {
                target = GetComponent<VehicleController>();
            }
            m_CarSoundController = GetComponent<CarSoundController>();
            m_VehicleAudio = GetComponent<VehicleAudio>();
        }

        private void Start() {
            // The baselines are captured once because Update overwrites the controller's caps
            // every frame, so scaling the live values would compound.
            maxForwardSpeed = target.maxSpeedForward;
            maxReverseSpeed = target.maxSpeedReverse;
            // This replaces any inspector value, and Update dereferences it, so the child path
            // must exist.
            brakeLight =transform.FindChild("Cardisplay/car_out/backlights");
            
       }

        private void Update()
        {
            // If no target, don't execute run the rest of the code.
            if (target == null)
                return;
            // Steer input is clamped between -1, and 1.
            steerInput = Mathf.Clamp(steerInput, -1, 1);
            // Throlle input is clamped between 0, and 1.
            throlleInput = Mathf.Clamp(throlleInput, 0, 1);
            // Handbrake input is clamped between 0, and 1.
            handbrakeInput = Mathf.Clamp(handbrakeInput, 0, 1);
            // Brake input is clamped between 0, and 1.
            brakeInput = Mathf.Clamp(brakeInput, 0, 1);
            // After the clamp, this is true only when the brake is exactly 1, so partial braking
            // leaves the light off.
            if (brakeInput >= 1) {
                brakeLight.gameObject.SetActive(true);
            } else {
                brakeLight.gameObject.SetActive(false);
            }

            float throttle;
            if (GearState == GEARSTATE.FORWARD) {
                // Squaring gives finer control at low throttle, e.g. 0.5 becomes 0.25. The result
                // stays within 0 to 1; the field keeps the control's position.
                throttle = Mathf.Abs(throlleInput * throlleInput);
                // With a cap of 100 and input 0.5, throttle 0.25 gives 25, and input 0 is floored
                // at 1. The Lerp then closes 20% of the gap per frame, so 100 moves to 85.
                float forwardSpeed = Mathf.Clamp(maxForwardSpeed * throttle, maxForwardSpeed * 0.01f,maxForwardSpeed);
                target.maxSpeedForward = Mathf.Lerp(target.maxSpeedForward, forwardSpeed, 0.2f);
            } else {
                // The negative sign makes the controller drive in reverse, while the reverse cap
                // uses the magnitude.
                throttle = -Mathf.Abs(throlleInput * throlleInput);
                float reverseSpeed = Mathf.Clamp(maxReverseSpeed * Mathf.Abs(throttle), maxReverseSpeed * 0.01f, maxReverseSpeed);
                target.maxSpeedReverse = Mathf.Lerp(target.maxSpeedReverse, reverseSpeed, 0.2f);
            }

            // Assign input variables.
            target.steerInput = steerInput;
            target.throttleInput = throttle;
            // Assign brake input.
            target.brakeInput = brakeInput;
            // Assign handbrake input.
            target.handbrakeInput = handbrakeInput;




        }

        public void OnCloseSound() {
            // Both components come from OnEnable, which does not check them for null.
            m_CarSoundController.CloseSound();
            m_VehicleAudio.CloseSound();
        }

        public void OnOpenSound() {
            m_CarSoundController.OpenSound();
            m_VehicleAudio.OpenSound();
        }

   
    }
}
