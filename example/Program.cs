// The start: a scene's part for a player and three weapons.
using System;
using UnityEngine;

/// <summary>
/// Builds a player and three weapons on the engine stubs and plays them frame by frame, printing
/// what each step leaves in the controller fields, in WeaponManager.Look or in the weapon's clips
/// or Animator. Weapons stay inactive while their fields are set, so their Awake and OnEnable run
/// only on the first SetActive(true). All timing comes from Time.Frame, which sends Start, due
/// invokes and coroutines, then LateUpdate.
/// </summary>
public static class Example
{
    /// <summary>
    /// The legacy clip names each Animation weapon gets. Play for a weapon reports the first name
    /// in this order that is playing.
    /// </summary>
    public static readonly string[] Clips = { "Idle", "IdleFire", "TakeIn", "TakeOut", "Fire", "Fire2", "Fire3A", "Fire3B", "Reload", "ReloadCycle", "ReloadStop", "SMGToSniper" };

    // The player, as its scene holds it.
    public static FPSinput Player()
    {
        GameObject player = new GameObject("Player");
        player.AddComponent<FPScontroller>().lookObj = new GameObject("Look");
        // AddComponent on an active object already sends Awake and OnEnable in the stub, so those
        // run before SliderLook is set. Start, sent by the first frame, sees it.
        FPSinput input = player.AddComponent<FPSinput>();
        input.SliderLook = new UISlider();
        return input;
    }

    // A weapon, inactive until its fields are set; each legacy clip is 1 s long.
    public static WeaponAnimation Weapon(string name, bool animator)
    {
        GameObject weapon = new GameObject(name);
        // Deactivated before any component is added, so AddComponent enables nothing, and the
        // caller can set fields first.
        weapon.SetActive(false);
        if (animator)
            weapon.AddComponent<Animator>();
        else
        {
            Animation clips = weapon.AddComponent<Animation>();
            foreach (string clip in Clips)
                clips.AddClip(new AnimationClip { length = 1 }, clip);
        }
        WeaponAnimation weaponAnimation = weapon.AddComponent<WeaponAnimation>();
        weaponAnimation.animatorAvailable = animator;
        return weaponAnimation;
    }

    /// <summary>
    /// Advances one 0.02 s frame, then prints the inputs FPSinput wrote to the motor and the look
    /// sensitivity it last applied.
    /// </summary>
    static void Play(string step, FPScontroller motor)
    {
        Time.Frame(0.02f);
        Console.WriteLine($"{step}: move {motor.inputMoveDirection}, run {motor.inputRun}, jump {motor.inputJump}, crouch {motor.inputCrouch}, prone {motor.inputProne}, look {WeaponManager.Look}");
    }

    static void Play(float seconds, string step, WeaponAnimation weapon)
    {
        Time.Frame(seconds);
        Animation clips = weapon.GetComponent<Animation>();
        Animator animator = weapon.GetComponent<Animator>();
        // With an Animator weapon, clips is null and the ?. comparison makes every name fail, so
        // clip stays null and the Animator branch prints instead.
        string clip = Array.Find(Clips, c => clips?.IsPlaying(c) == true);
        Console.WriteLine($"{step}: {weapon.name} " + (clips != null ? $"plays {clip} at speed {clips[clip].speed}, {clips.wrapMode}"
            : $"in {animator.state}, Fire {animator.GetBool("Fire")}, block {animator.GetBool("block")}, SMGToSniper {animator.GetBool("SMGToSniper")}"));
    }

    public static void Main()
    {
        FPSinput input = Player();
        FPScontroller motor = input.GetComponent<FPScontroller>();
        // Start of FPSinput runs here.
        Play("first launch", motor);
        // As the controls' events would.
        input.SliderLook.value = 0.6f;
        input.SliderLookEvent();
        ETCInput.SetAxisValue("Joystick", "Vertical", 0.5f);
        Play("slider at 0.6, stick half forward", motor);
        // A 90° turn about y: System.Numerics rotates forward (0, 0, 1) by this quaternion into
        // (1, 0, 0).
        motor.transform.rotation = new Quaternion(0, 0.70710677f, 0, 0.70710677f);
        ETCInput.SetAxisValue("Joystick", "Vertical", 0);
        ETCInput.SetAxisValue("Joystick", "Horizontal", -1);
        // Each key enters both held and down. Down is cleared at the end of the next frame, so
        // GetKeyDown is true for one frame only.
        foreach (KeyCode key in new[] { KeyCode.LeftShift, KeyCode.Space, KeyCode.C, KeyCode.LeftControl })
            Input.Press(key);
        Play("turned right, stick left, LeftShift, Space, C, LeftControl down", motor);
        // Release removes the key from held only, so the other three keys stay held for the next
        // step.
        Input.Release(KeyCode.LeftShift);
        input.skokZacatek();
        input.behZacatek();
        Play("LeftShift up, keys held, jump and run buttons held", motor);
        input.skokKonec();
        input.behKonec();
        Play("let go", motor);

        WeaponAnimation rifle = Weapon("Rifle", false);
        // Activation sends Awake and OnEnable now. Start waits for the first frame, which Play(0,
        // ...) gives without moving time.
        rifle.gameObject.SetActive(true);
        Play(0, "drawn", rifle);
        Play(1, "+1 s", rifle);
        rifle.Fire();
        Play(0.5f, "Fire, +0.5 s", rifle);
        rifle.Fire();
        Play(0.75f, "Fire, +0.75 s", rifle);
        Play(0.5f, "+0.5 s", rifle);
        rifle.Reloading(2);
        Play(0, "Reloading(2)", rifle);
        rifle.ExtraAnim();
        Play(0, "ExtraAnim", rifle);
        rifle.takeOut();
        Play(0, "takeOut", rifle);

        WeaponAnimation shotgun = Weapon("Hands+SPAS12", false);
        shotgun.gameObject.SetActive(true);
        shotgun.Reloading(2);
        Play(0, "Reloading(2)", shotgun);
        Play(0.3f, "+0.3 s", shotgun);
        Play(1.95f, "+1.95 s", shotgun);

        WeaponAnimation knife = Weapon("Knife", true);
        // Set before activation so the Animator weapon reads it from its start.
        knife.breakIdle = true;
        knife.gameObject.SetActive(true);
        Play(0, "drawn", knife);
        knife.Fire();
        knife.block(true);
        Play(1.25f, "Fire, block, +1.25 s", knife);
        knife.cancelFire();
        knife.block(false);
        // Stops at the first frame that finds SMGToSniper set, or after nine 1 s frames. The label
        // adds the 0.25 s left over from the 1.25 s frame above.
        for (int second = 1; second < 10 && !knife.GetComponent<Animator>().GetBool("SMGToSniper"); second++)
            Play(1, $"unblocked, idle {second + 0.25} s", knife);
        knife.takeOut();
        Play(0, "takeOut", knife);
    }
}
