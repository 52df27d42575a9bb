/*
 * Spins the object about its z axis, easing NewSpeed from SpinSpeed to zero and back while
 * reversing direction at each stop. ChangeSpeed steps the speed by 0.1 on a repeating invoke,
 * Update turns the ramp at its bounds and flips the direction, and FixedUpdate rotates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpinTargetChanger : MonoBehaviour
{

    public float SpinSpeed = 3f;
    public float NewSpeed;

    public bool DirectionNormal = true;

    public bool CountingDown = true;

    /// <summary>
    /// Guard against flipping twice: set on a flip and cleared by waitABit 0.1 s later.
    /// </summary>
    int DoOnce;

    void Start()
    {
        NewSpeed = SpinSpeed;

        InvokeRepeating("ChangeSpeed", 0, 0.003f);

    }


    void FixedUpdate()
    {
        if (DirectionNormal == true)
        { 

         transform.Rotate(-Vector3.forward * NewSpeed * Time.deltaTime);

        }

        if(DirectionNormal == false)
        {
            transform.Rotate(Vector3.forward * NewSpeed * Time.deltaTime);
        }

    }


    void ChangeSpeed()
    {
        // Counting down stops on an exact 0; counting up starts from it. The Update checks use
        // <= 0 and >= SpinSpeed, as the 0.1 steps rarely land on 0 exactly.
        if (CountingDown == true && NewSpeed !=0)
        {
            NewSpeed -= .1f;
        }

        if (CountingDown == false)
        {
            NewSpeed += .1f;
        }
    }


    void Update()
    {
        if (NewSpeed >= SpinSpeed)
        {
            CountingDown = true;
   
        }

        if (NewSpeed <= 0f)
        {
            CountingDown = false;
           
        }


        if (NewSpeed <=0 && DoOnce==0 && DirectionNormal == true)
        {
            DoOnce = 1;
            DirectionNormal = false;
            StartCoroutine(waitABit());

        }


        // DoOnce was just set to 1 if the block above ran, so one frame never flips back.
        if (NewSpeed <= 0 && DoOnce == 0 && DirectionNormal == false)
        {
            DoOnce = 1;
            DirectionNormal = true;
            StartCoroutine(waitABit());

        }

    }


    IEnumerator waitABit()
    {
        yield return new WaitForSeconds(.1f);
        DoOnce = 0;
    }

}
