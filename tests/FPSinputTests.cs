/*
 * Checks what FPSinput writes from the stubs' inputs: look sensitivity from PlayerPrefs and the
 * slider, walking from the joystick axes, jump, crouch and prone from keys, and run from the run
 * button. Each test gets a new player from a new class instance. The stubs' state is static,
 * though, so earlier players, saved prefs and axis values remain and also receive every frame.
 * Stick sets both axes before its frame, so a leftover axis cannot leak into the result.
 */
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FPSinputTests
{
    FPSinput input = Example.Player();
    FPScontroller motor => input.GetComponent<FPScontroller>();

    static void Frame() => Time.Frame(0.02f);

    static void Stick(float horizontal, float vertical)
    {
        ETCInput.SetAxisValue("Joystick", "Horizontal", horizontal);
        ETCInput.SetAxisValue("Joystick", "Vertical", vertical);
        Frame();
    }

    [Fact]
    public void SavedSensitivityAndSliderDriveBothLookAxesFromAFloorOfPointOne()
    {
        PlayerPrefs.SetFloat("LookSensitivity", 0.6f);
        Frame();
        // Saved 0.6 gives 30 and a slider at 0 gives 0.1 saved and Look 5, so both follow 50 per
        // unit of the 0.1-floored value.
        Assert.Equal(30, ETCInput.GetAxisSensitivity("VerticalLook"), 3);
        input.SliderLook.value = 0;
        input.SliderLookEvent();
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("LookSensitivity"));
        Assert.Equal(5, WeaponManager.Look, 3);
    }

    [Fact]
    public void StickWalksClampedAndSquared()
    {
        Stick(0, 0.5f);
        // Half forward gives 0.25, not 0.5: the stick value is squared.
        Assert.Equal(new Vector3(0, 0, 0.25f), motor.inputMoveDirection);
        Stick(1, 1);
        // The corner (1, 1) would have length √2 unclamped. The assertion wants 1.
        Assert.Equal(1, motor.inputMoveDirection.magnitude, 4);
        Input.Press(KeyCode.LeftShift);
        Stick(0, 0);
        Input.Release(KeyCode.LeftShift);
        Assert.Equal(Vector3.zero, motor.inputMoveDirection);
        Assert.True(motor.inputRun);
    }

    [Fact]
    public void KeysActOnlyInTheFrameTheyGoDown()
    {
        KeyCode[] keys = { KeyCode.Space, KeyCode.C, KeyCode.LeftControl };
        foreach (KeyCode key in keys)
            Input.Press(key);
        Frame();
        Assert.True(motor.inputJump && motor.inputCrouch && motor.inputProne);
        // Down was cleared at the end of the first frame while the keys stay held, so this second
        // frame must reset the three flags.
        Frame();
        foreach (KeyCode key in keys)
            Input.Release(key);
        Assert.False(motor.inputJump || motor.inputCrouch || motor.inputProne);
    }

    [Fact]
    public void JumpButtonJumpsEveryFrameWhileHeld()
    {
        input.skokZacatek();
        Frame();
        Frame();
        Assert.True(motor.inputJump);
        input.skokKonec();
        Frame();
        Assert.False(motor.inputJump);
    }

    [Fact]
    public void RunButtonRunsAheadAndIgnoresTheStickUntilLetGo()
    {
        motor.transform.rotation = new Quaternion(0, 0.70710677f, 0, 0.70710677f);
        input.behZacatek();
        Stick(-1, 0);
        // With the player turned 90° about y, running goes along (1, 0, 0), the turned forward,
        // whatever the stick says.
        Assert.Equal(new Vector3(1, 0, 0), motor.inputMoveDirection);
        Assert.True(motor.inputRun);
        // The axis was just set, so the stub's GetAxis can return 0 only because the joystick
        // control is deactivated.
        Assert.Equal(0, ETCInput.GetAxis("Horizontal"));
        input.behKonec();
        Frame();
        Assert.Equal(new Vector3(0, 0, 1), motor.inputMoveDirection);
    }
}
