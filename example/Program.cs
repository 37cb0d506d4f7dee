// The start: the host's part, as a scene would do it: a player and three weapons, frames played, and what
// the scripts gave back printed.
using System;
using UnityEngine;

public static class Example
{
    public static readonly string[] Clips = { "Idle", "IdleFire", "TakeIn", "TakeOut", "Fire", "Fire2", "Fire3A", "Fire3B", "Reload", "ReloadCycle", "ReloadStop", "SMGToSniper" };

    // The player: its controller with the look holder, and FPSinput with the look slider.
    public static FPSinput Player()
    {
        GameObject player = new GameObject("Player");
        player.AddComponent<FPScontroller>().lookObj = new GameObject("Look");
        FPSinput input = player.AddComponent<FPSinput>();
        input.SliderLook = new UISlider();
        return input;
    }

    // A weapon, inactive until its fields are set: an Animator, or a legacy Animation with each clip 1 s long.
    public static WeaponAnimation Weapon(string name, bool animator)
    {
        GameObject weapon = new GameObject(name);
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

    static void Play(float seconds, string step, FPScontroller motor)
    {
        Time.Frame(seconds);
        Console.WriteLine($"{step}: move {motor.inputMoveDirection}, run {motor.inputRun}, jump {motor.inputJump}, crouch {motor.inputCrouch}, prone {motor.inputProne}, look {WeaponManager.Look}");
    }

    static void Play(float seconds, string step, WeaponAnimation weapon)
    {
        Time.Frame(seconds);
        Animator animator = weapon.GetComponent<Animator>();
        Animation clips = weapon.GetComponent<Animation>();
        string clip = Array.Find(Clips, c => clips?.IsPlaying(c) == true);
        Console.WriteLine($"{step}: {weapon.name} " + (animator == null ? $"plays {clip} at speed {clips[clip]?.speed}, {clips.wrapMode}"
            : $"state {animator.state}, Fire {animator.GetBool("Fire")}, block {animator.GetBool("block")}, SMGToSniper {animator.GetBool("SMGToSniper")}"));
    }

    public static void Main()
    {
        FPSinput input = Player();
        FPScontroller motor = input.GetComponent<FPScontroller>();
        Play(0.02f, "first launch", motor);
        // The slider's change event.
        input.SliderLook.value = 0.6f;
        input.SliderLookEvent();
        ETCInput.SetAxisValue("Joystick", "Vertical", 0.5f);
        Play(0.02f, "slider at 0.6, stick half forward", motor);
        motor.transform.rotation = new Quaternion(0, 0.70710677f, 0, 0.70710677f);
        ETCInput.SetAxisValue("Joystick", "Horizontal", -1);
        ETCInput.SetAxisValue("Joystick", "Vertical", 1);
        Input.Press(KeyCode.LeftShift);
        Input.Press(KeyCode.Space);
        Input.Press(KeyCode.C);
        Input.Press(KeyCode.LeftControl);
        Play(0.02f, "turned right, stick full forward left, LeftShift, Space, C, LeftControl down", motor);
        Play(0.02f, "keys held", motor);
        Input.Release(KeyCode.LeftShift);
        // The touch buttons' press and release events.
        input.skokZacatek();
        input.behZacatek();
        Play(0.02f, "jump and run buttons held", motor);
        input.skokKonec();
        input.behKonec();
        Play(0.02f, "both let go", motor);

        WeaponAnimation rifle = Weapon("Rifle", false);
        rifle.gameObject.SetActive(true);
        Play(0, "drawn", rifle);
        Play(1, "1 s on", rifle);
        rifle.Fire();
        Play(0.5f, "fired, 0.5 s on", rifle);
        rifle.Fire();
        Play(0.75f, "fired again, 0.75 s on", rifle);
        Play(0.5f, "0.5 s on", rifle);
        rifle.Fire3();
        Play(1, "swung, 1 s on", rifle);
        rifle.Reloading(2);
        Play(0, "reloading in 2 s", rifle);
        Play(1, "1 s on", rifle);
        rifle.ExtraAnim();
        Play(0, "extra clip", rifle);
        rifle.takeOut();
        Play(0, "holstered", rifle);
        rifle.gameObject.SetActive(false);

        WeaponAnimation shotgun = Weapon("Hands+SPAS12", false);
        shotgun.gameObject.SetActive(true);
        shotgun.Reloading(2);
        Play(0, "reloading", shotgun);
        Play(0.3f, "0.3 s on", shotgun);
        Play(1.95f, "1.95 s on", shotgun);

        WeaponAnimation knife = Weapon("Knife", true);
        knife.breakIdle = true;
        knife.gameObject.SetActive(true);
        Play(0, "drawn", knife);
        Play(1, "1 s on", knife);
        knife.Fire();
        knife.block(true);
        Play(0, "fired, blocking", knife);
        knife.cancelFire();
        knife.block(false);
        for (int second = 1; !knife.GetComponent<Animator>().GetBool("SMGToSniper"); second++)
            Play(1, $"{second} s idle", knife);
        Play(0.5f, "0.5 s on", knife);
        knife.takeOut();
        Play(0, "holstered", knife);
    }
}
