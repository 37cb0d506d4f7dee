/*
 * Turns keyboard and on-screen input into movement, run, jump, crouch and prone requests on the
 * sibling FPScontroller every LateUpdate. Look sensitivity is loaded from PlayerPrefs, applied to
 * both look axes and saved back whenever the slider changes. UI button handlers set held-jump and
 * auto-run flags that LateUpdate reads.
 */
using UnityEngine;
public class FPSinput : MonoBehaviour
{
    private FPScontroller motor;
    private bool skokk = false;
    bool beh = false;
    Vector3 directionVector = new Vector3(0f, 0f, 0f);
    public UISlider SliderLook;
    float LookSensitivity;
    void Start()
    {
        // Start needs an FPScontroller on this object with a lookObj assigned, or the next lines
        // throw.
        motor = GetComponent<FPScontroller>();

        ETCInput.SetAxisDirecTransform("HorizontalLook", transform); 
        ETCInput.SetAxisDirecTransform("VerticalLook", motor.lookObj.transform);
        LookSensitivity = PlayerPrefs.GetFloat("LookSensitivity");

        SliderLook.value = LookSensitivity;
        SliderLookEvent();
    }

    public void SliderLookEvent()
    {
        // A missing PlayerPrefs key reads as 0, so a first run is raised to the 0.1 floor; a
        // slider value of 0.4 gives axis sensitivity 20.
        if (LookSensitivity < 0.1f || SliderLook.value < 0.1f)
        {
            LookSensitivity = 0.1f;
            SliderLook.value = 0.1f;
        }


        ETCInput.SetAxisSensitivity("HorizontalLook", (SliderLook.value * 50));
        ETCInput.SetAxisSensitivity("VerticalLook", (SliderLook.value * 50));
        PlayerPrefs.SetFloat("LookSensitivity", SliderLook.value);

        WeaponManager.Look = ETCInput.GetAxisSensitivity("HorizontalLook");
    }

    void LateUpdate()
    {
        if (beh == true)
        {
            // Auto-run ignores the stick and always pushes straight forward at full length.
            directionVector = new Vector3(0f, 0f, 1);
            motor.inputRun = true;
          
        }
        else
        {
            directionVector = new Vector3(ETCInput.GetAxis("Horizontal"), 0, ETCInput.GetAxis("Vertical"));
           motor.inputRun = Input.GetKey(KeyCode.LeftShift);
        }
        //	MOVEMENT**********************************

        //	Get the input vector from kayboard or analog stick and do a basic dampening
        
        if (directionVector != Vector3.zero)
        {
            // Normalises, caps length at 1, then squares it: (0.3,0,0.4) has length 0.5 and
            // becomes length 0.25, while keyboard diagonal (1,0,1) is capped to 1.
            float directionLength = directionVector.magnitude;
            directionVector = directionVector / directionLength;
            directionLength = Mathf.Min(1, directionLength);
            directionLength = directionLength * directionLength;
            directionVector = directionVector * directionLength;
        }

        //	Apply the direction to the CharacterMotor
        motor.inputMoveDirection = transform.rotation * directionVector;

        //	JUMPING*****************************
        //	Get Input for jumping
        motor.inputJump = Input.GetKeyDown(KeyCode.Space);
        motor.inputCrouch = Input.GetKeyDown(KeyCode.C);
        motor.inputProne = Input.GetKeyDown(KeyCode.LeftControl);



        // While the jump button is held, a jump is requested every frame, whatever Space does.
        if (skokk)
        {
            motor.inputJump = true;
        }

    }
    public void skokZacatek()
    {
        skokk = true;
    }
    public void skokKonec()
    {
        skokk = false;
    }

    public void behZacatek()
    {
        beh = true;
        // The joystick stays off until behKonec turns it back on.
        ETCInput.SetControlActivated("Joystick", false);
    }

    public void behKonec()
    {
        beh = false;
        ETCInput.SetControlActivated("Joystick", true);
    }

}
