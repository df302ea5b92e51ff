/*
 * Hides one of four spawn buttons and brings it back after the matching duck's cooldown.
 * DisableButton hides the chosen button and starts EnableButton, which waits UnitCooldown seconds
 * before showing that button again. Numbers outside 1 to 4 change nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonDisabler : MonoBehaviour
{
    
    public GameObject Button1;
    public GameObject Button2;
    public GameObject Button3;
    public GameObject Button4;
    public Ducky Duck1;
    public Ducky Duck2;
    public Ducky Duck3;
    public Ducky Duck4;
    /// <summary>
    /// num picks both the button to hide and, later, the duck whose cooldown sets the delay, so
    /// ButtonN and DuckN must refer to the same unit.
    /// </summary>
    public void DisableButton(int num)
    {
        switch(num)
        {
            case 1:
                Button1.SetActive(false);
                StartCoroutine(EnableButton(num));
                break;
            case 2:
                Button2.SetActive(false);
                StartCoroutine(EnableButton(num));
                break;
            case 3:
                Button3.SetActive(false);
                StartCoroutine(EnableButton(num));
                break;
            case 4:
                Button4.SetActive(false);
                StartCoroutine(EnableButton(num));
                break;
        }
    }

    //button disabled based on spawned duck
    //determine how long based on individual duck cooldown
    
    public IEnumerator EnableButton(int num)
    {
        // The wait comes before the switch, so the button stays hidden for the whole cooldown.
        yield return new WaitForSeconds(UnitCooldown(num));
        switch(num)
        {
            case 1:
                Button1.SetActive(true);
                break;
            case 2:
                Button2.SetActive(true);
                break;
            case 3:
                Button3.SetActive(true);
                break;
            case 4:
                Button4.SetActive(true);
                break;
        }
    }

    private int UnitCooldown(int num)
    {
        switch(num) 
        {
            case 1:
                // Integer division turns milliseconds into whole seconds and drops the remainder.
                // Doctor's 5000 gives 5, 1500 would give 1, and anything under 1000 gives 0, which
                // shows the button again on the next frame.
                return Duck1.getCooldown()/1000;
            case 2:
                return Duck2.getCooldown()/1000;
            case 3:
                return Duck3.getCooldown()/1000;
            case 4:
                return Duck4.getCooldown()/1000;
        }
        // An unknown number gets no wait at all.
        return 0;
    }
}
