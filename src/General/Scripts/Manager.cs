/*
 * Drives level progress from the shared Slot.increment count. Each Update compares the count to
 * fixed thresholds and starts the matching door, ramp, elevator or platform animation while
 * switching the music track. Awake finds every animator and audio source by object name, resets
 * their bools and starts the first track; all of these objects must exist in the scene.
 */
using UnityEngine;

public class Manager : MonoBehaviour
{
    private Animator doorAnimator;
    private Animator rampAnimator;
    private Animator elevatorAnimator;
    private Animator move1Animator;
    private Animator move2Animator;
    private Animator move3Animator;
    private AudioSource music1;
    private AudioSource music2;
    private AudioSource music3;
    private AudioSource music4;
    private AudioSource music5;
    private bool set1;
    private bool set2;
    private bool set3;
    private bool set4;

    void Awake()
    {
        doorAnimator = GameObject.Find("lv1Door").GetComponent<Animator>();
        doorAnimator.SetBool("OpenDoor", false);
        rampAnimator = GameObject.Find("lv2Platform").GetComponent<Animator>();
        rampAnimator.SetBool("StartRamp", false);
        elevatorAnimator = GameObject.Find("lv3Elevator").GetComponent<Animator>();
        elevatorAnimator.SetBool("StartElevator", false);
        move1Animator = GameObject.Find("plat1").GetComponent<Animator>();
        move1Animator.SetBool("move1", false);
        move2Animator = GameObject.Find("plat2").GetComponent<Animator>();
        move2Animator.SetBool("move2", false);
        move3Animator = GameObject.Find("plat3").GetComponent<Animator>();
        move3Animator.SetBool("move2", false);

        music1 = GameObject.Find("Music1").GetComponent<AudioSource>();
        music1.Play();
        music2 = GameObject.Find("Music2").GetComponent<AudioSource>();
        music3 = GameObject.Find("Music3").GetComponent<AudioSource>();
        music4 = GameObject.Find("Music4").GetComponent<AudioSource>();
        music5 = GameObject.Find("Music5").GetComponent<AudioSource>();

        // Each flag starts true and is cleared when its stage fires, so the music switch runs once
        // even though increment stays above the threshold.
        set1 = true;
        set2 = true;
        set3 = true;
        set4 = true;
    }

    void Update()
    {
        // With increment already at 11 in one frame, this block and the next both fire: music1
        // stops, music2 starts and is at once stopped for music3.
        if(Slot.increment >= 2 && set1 == true)
        {
            doorAnimator.SetBool("OpenDoor", true);
            music1.Stop();
            music2.Play();
            set1 = false;
        }
        if (Slot.increment >= 11 && set2 == true)
        {
            rampAnimator.SetBool("StartRamp", true);
            music2.Stop();
            music3.Play();
            set2 = false;
        }
        if (Slot.increment >= 17 && set3 == true)
        {
            elevatorAnimator.SetBool("StartElevator", true);
            music3.Stop();
            music4.Play();
            set3 = false;
        }
        // No flag guards this block or the next, so their bool is set to true again every frame
        // after the threshold.
        if (Slot.increment >= 18)
        {
            move1Animator.SetBool("move1", true);
        }
        if (Slot.increment >= 20)
        {
            move2Animator.SetBool("move2", true);
        }
        if (Slot.increment >= 21 && set4 == true)
        {
            move3Animator.SetBool("move3", true);
            music4.Stop();
            music5.Play();
            set4 = false;
        }
    }
}
