/*
 * Checks which clip, speed and wrap mode WeaponAnimation leaves on a legacy Animation, and which
 * state and bools on an Animator, after draw, fire, reload, extra clip and holster. Draw sets
 * speeds of 2 and breakIdle before activating, so OnEnable sees them. The stub's legacy clips are
 * 1 s long and never end by themselves, and time moves only through Time.Frame. Every clip change
 * the tests see therefore comes from WeaponAnimation's own Invoke or coroutine calls at those
 * frame times.
 */
using UnityEngine;
using Xunit;

public class WeaponAnimationTests
{
    WeaponAnimation weapon;
    Animation clips => weapon.GetComponent<Animation>();
    Animator animator => weapon.GetComponent<Animator>();

    void Draw(string name, bool animatorAvailable)
    {
        weapon = Example.Weapon(name, animatorAvailable);
        weapon.TakeInOutSpeed = 2;
        weapon.FireAnimationSpeed = 2;
        // Only the Animator weapon breaks idle.
        weapon.breakIdle = animatorAvailable;
        weapon.gameObject.SetActive(true);
    }

    void Playing(string clip, float speed, WrapMode wrapMode)
    {
        Assert.True(clips.IsPlaying(clip));
        Assert.Equal(speed, clips[clip].speed);
        Assert.Equal(wrapMode, clips.wrapMode);
    }

    [Fact]
    public void EveryActivationPlaysTakeInThenLoopsIdle()
    {
        Draw("Rifle", false);
        Time.Frame(1);
        Playing("Idle", 1, WrapMode.Loop);
        weapon.gameObject.SetActive(false);
        weapon.gameObject.SetActive(true);
        // The second activation plays TakeIn again at TakeInOutSpeed 2, once.
        Playing("TakeIn", 2, WrapMode.Once);
    }

    [Fact]
    public void AnimatorDrawsThenBreaksIdleAfterWholeSecondsAgainAndAgain()
    {
        Draw("Knife", true);
        Assert.Equal("TakeIn", animator.state);
        Time.Frame(1.25f);
        Assert.Equal("Idle", animator.state);
        for (int breaks = 0; breaks < 2; breaks++)
        {
            // A break at k whole seconds shows at frame 2k.
            int frames = 0;
            for (; frames < 20 && !animator.GetBool("SMGToSniper"); frames++)
                Time.Frame(0.5f);
            // By the comment above, 6 to 18 even frames means a break after 3 to 9 whole seconds.
            Assert.True(frames >= 6 && frames <= 18 && frames % 2 == 0);
            Time.Frame(0.5f);
            // The break's bool lasts one half-second frame.
            Assert.False(animator.GetBool("SMGToSniper"));
        }
    }

    [Fact]
    public void ShotsPlayOnceAndIdleOnlyAfterTheLastShotsClip()
    {
        Draw("Rifle", false);
        Time.Frame(1);
        weapon.Fire();
        Time.Frame(0.5f);
        weapon.Fire();
        Playing("Fire", 2, WrapMode.Once);
        Time.Frame(0.75f);
        // The first shot's pending idle must not fire while the second shot's clip still runs.
        Assert.False(clips.IsPlaying("Idle"));
        Time.Frame(0.5f);
        Playing("Idle", 1, WrapMode.Loop);
        weapon.Fire3();
        Time.Frame(0.5f);
        weapon.Fire3();
        Time.Frame(0.75f);
        Assert.True(clips.IsPlaying("Fire3A"));
        Time.Frame(0.25f);
        Playing("IdleFire", 1, WrapMode.Loop);
    }

    [Fact]
    public void ReloadTakesTheGivenTimeAndAShotsPendingIdleDoesNotCutIt()
    {
        Draw("Rifle", false);
        weapon.divide = 1.5f;
        weapon.Fire();
        Time.Frame(0.25f);
        weapon.Reloading(2);
        // A 1 s clip reloaded in 2 s gives speed 1 / 2 = 0.5.
        Playing("Reload", 0.5f, WrapMode.Once);
        Time.Frame(1.25f);
        Assert.True(clips.IsPlaying("Reload"));
        Time.Frame(0.5f);
        Assert.True(clips.IsPlaying("Idle"));
    }

    [Fact]
    public void ShotgunReloadCyclesShellsThenStops()
    {
        Draw("Hands+SPAS12", false);
        weapon.Reloading(0.5f);
        // The shotgun starts with Reload, then, as the next frames check, loops ReloadCycle and
        // ends with ReloadStop.
        Playing("Reload", 3, WrapMode.Once);
        Time.Frame(0.3f);
        Playing("ReloadCycle", 2, WrapMode.Loop);
        Time.Frame(1.95f);
        Playing("ReloadStop", 1, WrapMode.Once);
    }

    [Fact]
    public void HolsterPlaysTakeOutOnce()
    {
        Draw("Rifle", false);
        weapon.takeOut();
        Playing("TakeOut", 2, WrapMode.Once);
    }

    [Fact]
    public void ExtraClipPlaysAtItsOwnSpeedAndDropsThePendingIdleAndLoop()
    {
        Draw("Rifle", false);
        Time.Frame(0.5f);
        weapon.ExtraAnim();
        Time.Frame(0.75f);
        // Speed 1.5 differs from both speeds Draw set to 2.
        Playing("SMGToSniper", 1.5f, WrapMode.Once);
    }

    [Fact]
    public void AnimatorBlocksShootsAndHolsters()
    {
        Draw("Knife", true);
        weapon.block(true);
        weapon.Fire();
        Assert.True(animator.GetBool("block") && animator.GetBool("Fire"));
        weapon.block(false);
        weapon.cancelFire();
        Assert.False(animator.GetBool("block") || animator.GetBool("Fire"));
        weapon.takeOut();
        Assert.Equal("TakeOut", animator.state);
    }
}
