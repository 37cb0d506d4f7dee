/*
 * Plays a weapon's first-person animations through either a Mecanim Animator or a legacy Animation
 * component, chosen by animatorAvailable in Awake. Public methods start a clip, and most then use
 * Invoke to return to idle once the clip's length, kept in delka, has passed. In legacy mode each
 * action first cancels pending idle calls so an older timer cannot cut a newer clip short.
 * OnEnable calls takeIn, so enabling the weapon plays its draw clip and then idles.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class WeaponAnimation : MonoBehaviour
{
    /// <summary>
    /// Length in seconds of the last clip started, used as the delay for the scheduled idle or loop
    /// call.
    /// </summary>
    private float delka;
    public string Idle = "Idle";
    public string IdleCrowbar = "IdleFire";
    public string Reload = "Reload";
    public string Shoot = "Fire";
    public string Shoot2 = "Fire2";
    public string Shoot3A = "Fire3A";
    public string Shoot3B = "Fire3B";
    public string TakeIn = "TakeIn";
    public string TakeOut = "TakeOut";
    public string ExtraAnimation = "SMGToSniper";
    public float ExtraAnimationSpeed = 1.5f;
    public float FireAnimationSpeed = 1f;
    public float TakeInOutSpeed = 1f;
    /// <summary>
    /// Scales the reload-to-idle delay: with a 2 s reload clip and divide 0.5, idle runs after 1 s.
    /// </summary>
    public float divide = 1;
    /// <summary>
    /// Read in Awake to fill either anim or animm, so changing it afterwards leaves the chosen
    /// field unset.
    /// </summary>
    public bool animatorAvailable;
    public bool breakIdle;
    private Animator anim;
    private Animation animm;
    private String PlayThis;
    private FPScontroller motor;
    private GameObject player;

    private void Awake()
    {
        if (animatorAvailable)
            this.anim = GetComponent<Animator>();
        else
        {
            animm = GetComponent<Animation>();
            // With Once a clip halts on its end, and the Invoke calls are what move the weapon on.
            animm.wrapMode = WrapMode.Once;
        }
    }

    public void loop()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
    }

    public void idle()
    {
        if (animatorAvailable)
        {
            // Each idle call starts a new idleBreak, which ends by calling idle, so breaks recur
            // for as long as breakIdle stays set.
            if (this.breakIdle)
                this.StartCoroutine(this.idleBreak());
            this.anim.CrossFade(Idle, 0.3f);
        }
        else
        {
            animm.Play(Idle);
            animm.wrapMode = WrapMode.Loop;
        }
    }

    private IEnumerator idleBreak()
    {
        // Waits a whole number of seconds from 3 to 9, then uses the ExtraAnimation name as an
        // Animator bool set for half a second to trigger the break.
        yield return new WaitForSeconds(UnityEngine.Random.RandomRange(3, 10));
        this.anim.SetBool(ExtraAnimation, true);
        yield return new WaitForSeconds(0.5f);
        this.anim.SetBool(ExtraAnimation, false);
        this.idle();
    }

    public void block(bool hodnota)
    {
        this.anim.SetBool("block", hodnota);
    }

    public void idleCrowbar()
    {
        GetComponent<Animation>().Play(IdleCrowbar);
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
    }

    public void cancelFire()
    {
        if (animatorAvailable)
            this.anim.SetBool(Shoot, false);
    }

    public void Fire()
    {
        if (this.animatorAvailable)
            this.anim.SetBool(Shoot, true);
        else
        {
            // Drops timers from earlier shots so they cannot switch to idle in the middle of this
            // one.
            CancelInvoke("idle");
            CancelInvoke("idleCrowbar");
            // Rewinding restarts the clip from its first frame when shots come quickly.
            GetComponent<Animation>().Rewind(Shoot);
            GetComponent<Animation>()[Shoot].speed = FireAnimationSpeed;
            GetComponent<Animation>().Play(Shoot);
            GetComponent<Animation>().wrapMode = WrapMode.Once;
            delka = GetComponent<Animation>()[Shoot].length;
            Invoke("idle", delka);
        }
    }

    public void Fire2()
    {
        CancelInvoke("idle");
        CancelInvoke("idleCrowbar");
        GetComponent<Animation>().Rewind(Shoot2);
        GetComponent<Animation>()[Shoot2].speed = FireAnimationSpeed;
        GetComponent<Animation>().Play(Shoot2);
        GetComponent<Animation>().wrapMode = WrapMode.Once;
        delka = GetComponent<Animation>()[Shoot2].length;
        Invoke("idle", delka);
    }

    public void Fire3()
    {
        CancelInvoke("idle");
        CancelInvoke("idleCrowbar");
        GetComponent<Animation>().Rewind(Shoot3A);
        GetComponent<Animation>()[Shoot3A].speed = FireAnimationSpeed;
        GetComponent<Animation>().Play(Shoot3A);
        GetComponent<Animation>().wrapMode = WrapMode.Once;
        delka = GetComponent<Animation>()[Shoot3A].length;
        // Unlike the other fire methods this returns to the looping IdleCrowbar clip instead of
        // idle.
        Invoke("idleCrowbar", delka);
    }

    public void Fire4()
    {
        CancelInvoke("idle");
        CancelInvoke("idleCrowbar");
        GetComponent<Animation>().Rewind(Shoot3B);
        GetComponent<Animation>()[Shoot3B].speed = FireAnimationSpeed;
        GetComponent<Animation>().Play(Shoot3B);
        GetComponent<Animation>().wrapMode = WrapMode.Once;
        delka = GetComponent<Animation>()[Shoot3B].length;
        Invoke("idle", delka);
    }

    public void Reloading(float reloadTime)
    {
        GetComponent<Animation>().Stop(Reload);
        // The object named Hands+SPAS12 gets a fixed speed and a shell-loading sequence instead of
        // a speed fitted to reloadTime.
        if (name == "Hands+SPAS12")
            GetComponent<Animation>()[Reload].speed = 3;
        else
            GetComponent<Animation>()[Reload].speed = GetComponent<Animation>()[Reload].clip.length / reloadTime;
        GetComponent<Animation>().Rewind(Reload);
        GetComponent<Animation>().Play(Reload);
        GetComponent<Animation>().wrapMode = WrapMode.Once;
        this.delka = GetComponent<Animation>()[Reload].length;
        if (name == "Hands+SPAS12")
        {
            CancelInvoke("naboje");
            // After 0.3 s naboje loops ReloadCycle, and 1.95 s after that naboje2 plays
            // ReloadStop.
            Invoke("naboje", 0.3f);
        }
        CancelInvoke("idle");
        // Idle is scheduled separately from the shell-loading chain, after delka times divide.
        this.Invoke("idle", this.delka * this.divide);
    }

    private void naboje()
    {
        print("loop");
        // Looping lets ReloadCycle repeat until naboje2 sets the mode back to Once.
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        GetComponent<Animation>()["ReloadCycle"].speed = 2;
        GetComponent<Animation>().Stop("ReloadCycle");
        GetComponent<Animation>().Rewind("ReloadCycle");
        GetComponent<Animation>().Play("ReloadCycle");
        CancelInvoke("naboje2");
        Invoke("naboje2", 1.95f);
    }


    private void naboje2()
    {
        GetComponent<Animation>().wrapMode = WrapMode.Once;
        GetComponent<Animation>().Stop("ReloadStop");
        GetComponent<Animation>().Rewind("ReloadStop");
        GetComponent<Animation>().Play("ReloadStop");
    }

    public void takeIn()
    {
        if (animatorAvailable)
        {
            this.anim.CrossFade(TakeIn, 0.25f);
            // The Animator path has no clip length to read, so it waits a fixed second.
            Invoke("idle", 1);
        }
        else
        {
            this.animm.Rewind(TakeIn);
            animm[TakeIn].speed = TakeInOutSpeed;
            animm[TakeIn].time = 0;
            this.animm.Play(TakeIn);
            this.animm.wrapMode = WrapMode.Once;
            this.delka = this.animm[TakeIn].length;
            // Both calls fire together once the draw clip ends, so loop sets looping as idle
            // starts.
            Invoke("loop", this.delka);
            this.Invoke("idle", this.delka);
        }
    }

    public void takeOut()
    {
        if (animatorAvailable)
            this.anim.CrossFade(TakeOut, 0.25f);
        else
        {
            GetComponent<Animation>().Rewind(TakeOut);
            GetComponent<Animation>()[TakeOut].speed = TakeInOutSpeed;
            GetComponent<Animation>()[TakeOut].time = 0;
            GetComponent<Animation>().Play(TakeOut);
            GetComponent<Animation>().wrapMode = WrapMode.Once;
        }
    }

    public void ExtraAnim()
    {
        CancelInvoke("idle");
        // Nothing is scheduled afterwards, so the weapon holds this clip's end until another call.
        CancelInvoke("loop");
        GetComponent<Animation>().Rewind(ExtraAnimation);
        GetComponent<Animation>()[ExtraAnimation].speed = ExtraAnimationSpeed;
        GetComponent<Animation>()[ExtraAnimation].time = 0;
        GetComponent<Animation>().Play(ExtraAnimation);
        GetComponent<Animation>().wrapMode = WrapMode.Once;
    }

    private void OnEnable()
    {        
      // Enabling the weapon, for example on a switch, plays its draw animation.
      takeIn();
    }
}
