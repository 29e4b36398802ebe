/*
 * Drives a three-step on-screen tutorial. StartTutorial begins it when it is not already running
 * and Tutorial allows it. A per-frame coroutine then keeps one of Tut0, Tut1 and Tut2 visible
 * according to phase. SetPhase moves the tutorial on, or shuts it down through OnDisable for any
 * value other than 0 or 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HandTutorial : MonoBehaviour
{
    public static HandTutorial Instance;

    public GameObject Hand1;
	public GameObject Hand2;
	public GameObject Hand3;
	
    public GameObject Tut0;
    public GameObject Tut1;
    public GameObject Tut2;

	bool running = false;
    Coroutine routine;

    int phase = -1;

    void Awake()
    {
        Instance = this;
    }

    public void StartTutorial()
    {
		
        // The running flag blocks a second start while one is active. The play count is raised
        // before the coroutine begins.
        if((running) || !Tutorial.CanPlayTutorial(GameCode.NONE))
            return;
		
		
        Tutorial.IncTutorialCount(GameCode.NONE);
        running = true;
        phase = -1;
        routine = StartCoroutine(RunningTutorial());
    }

    void OnDisable()
    {
        if(routine != null)
        {
            running = false;
            StopCoroutine(routine);
            routine = null;
        }
        Tut0.SetActive(false);
        Tut1.SetActive(false);
        Tut2.SetActive(false);
        
        phase = -1;
    }

    IEnumerator RunningTutorial()
    {


        // Each loop reapplies its panels every frame until phase changes. The loops are checked in
        // the order -1, 0, 1 and are never entered again, so phases only move forward.
        while(phase == -1)
        {
            Tut0.SetActive(true);
            Tut1.SetActive(false);
            Tut2.SetActive(false);
            yield return 0;
        }

        while(phase == 0)
        {
            Tut0.SetActive(false);
            Tut1.SetActive(true);
            Tut2.SetActive(false);
            yield return 0;
        }

        while(phase == 1)
        {
            Tut0.SetActive(false);
            Tut1.SetActive(false);
            Tut2.SetActive(true);
            yield return 0;
        }
    }

    public void SetPhase(int phase)
    {
        this.phase = phase;
        if(phase != 0 && phase != 1)
        {
            OnDisable();
        }
    }

    public void Skip()
    {
        OnDisable();
    }

    public void ToPhase0()
    {
        SetPhase(0);
    }
}
