/*
 * Buys player units. SpawnUnit checks the wallet in GameManager against the unit's price, deducts
 * the price, clones the chosen duck at the player base and then refreshes the wallet display.
 * SpawnUnit_withCooldown spawns first, then waits on the unit's cooldown before logging it;
 * UnitCooldown reads that cooldown from the assigned duck. GameManager's Q key and
 * SpawnUnit_Routine both lead into SpawnUnit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{

    public GameManager GameManager;

    public GameObject PlayerBase;

    public Ducky Duck1;
    public Ducky Duck2;
    public Ducky Duck3;
    public Ducky Duck4;
    public Ducky Duck5;
    public Ducky Duck6;
    public Ducky Duck7;
    public Ducky Duck8;

    /// <summary>
    /// Prices in wallet units, public so they can be tuned in the Inspector.
    /// </summary>
    public int duckValue_1 = 50; 
    public int duckValue_2 = 100;
    public int duckValue_3 = 150;
    public int duckValue_4 = 300;
    public int duckValue_5 = 450; 
    public int duckValue_6 = 600;
    public int duckValue_7 = 750;
    public int duckValue_8 = 1000; 

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
            
    }

    //activate with delay-- prevent instance from being erased
    public void SpawnUnit_Routine(int unitNum)
    {
        // Starting the coroutine here ties it to the lifetime of this SpawnManager.
        StartCoroutine(SpawnUnit_withCooldown(unitNum));
    }

    public IEnumerator SpawnUnit_withCooldown(int unitNum)
    {
        SpawnUnit(unitNum);
        // UnitCooldown is in milliseconds and the division is integer, so a 1000 ms cooldown waits
        // 100 s and 2000 ms waits 200 s before the log line.
        yield return new WaitForSeconds(UnitCooldown(unitNum)/10);
        Debug.Log(UnitCooldown(unitNum));
    }

    /// <summary>
    /// A duck that cannot be afforded spawns nothing and leaves the wallet unchanged. For example,
    /// with 120 in the wallet, unit 2 at 100 leaves 20, while unit 3 at 150 is refused.
    /// </summary>
    public void SpawnUnit(int unitNum)
    {
        switch (unitNum)
        {
            case 1:
                // The wallet is read for the check and again for the deduction, so the price is
                // taken only when the wallet covers it.
                if (GameManager.GetWallet() >= duckValue_1)
                {
                    GameManager.SetWallet(GameManager.GetWallet() - duckValue_1);
                    // Instantiate on a Ducky clones its whole GameObject at the base position with
                    // identity rotation.
                    Instantiate(Duck1, PlayerBase.transform.position, Quaternion.identity);
                    
                }
                break;
            case 2:
                if (GameManager.GetWallet() >= duckValue_2)
                {
                    GameManager.SetWallet(GameManager.GetWallet() - duckValue_2);
                    Instantiate(Duck2, PlayerBase.transform.position, Quaternion.identity);
                }
                break;
            case 3:
                if (GameManager.GetWallet() >= duckValue_3)
                {
                    GameManager.SetWallet(GameManager.GetWallet() - duckValue_3);
                    Instantiate(Duck3, PlayerBase.transform.position, Quaternion.identity);
                }
                break;
            case 4:
                if (GameManager.GetWallet() >= duckValue_4)
                {
                    GameManager.SetWallet(GameManager.GetWallet() - duckValue_4);
                    Instantiate(Duck4, PlayerBase.transform.position, Quaternion.identity);
                }
                break;
            case 5:
                if (GameManager.GetWallet() >= duckValue_5)
                {
                    GameManager.SetWallet(GameManager.GetWallet() - duckValue_5);
                    Instantiate(Duck5, PlayerBase.transform.position, Quaternion.identity);
                }
                break;
            case 6:
                if (GameManager.GetWallet() >= duckValue_6)
                {
                    GameManager.SetWallet(GameManager.GetWallet() - duckValue_6);
                    Instantiate(Duck6, PlayerBase.transform.position, Quaternion.identity);
                }
                break;
            case 7:
                if (GameManager.GetWallet() >= duckValue_7)
                {
                    GameManager.SetWallet(GameManager.GetWallet() - duckValue_7);
                    Instantiate(Duck7, PlayerBase.transform.position, Quaternion.identity);
                }
                break;
            case 8:
                if (GameManager.GetWallet() >= duckValue_8)
                {
                GameManager.SetWallet(GameManager.GetWallet() - duckValue_8);
                Instantiate(Duck8, PlayerBase.transform.position, Quaternion.identity);
                }
                break;
        }

        // Runs on every call, including refused purchases and unknown unit numbers, so the display
        // is refreshed even when nothing was bought.
        WalletCounterScript.instance.updateWallet(GameManager.GetWallet());
    }

    /// <summary>
    /// Returns 0 for numbers outside 1 to 8.
    /// </summary>
    public int UnitCooldown(int unitNum)
    {
        switch(unitNum)
        {
            case 1:
                return Duck1.getCooldown();
            case 2:
                return Duck2.getCooldown();
            case 3:
                return Duck3.getCooldown();
            case 4:
                return Duck4.getCooldown();
            case 5:
                return Duck5.getCooldown();
            case 6:
                return Duck6.getCooldown();
            case 7:
                return Duck7.getCooldown();
            case 8:
                return Duck8.getCooldown();
        }

        return 0;
    }
}
