/*
 * Runs the enemy waves. Start schedules repeating spawns of enemy units 1 to 3 at the enemy base,
 * and Update watches the enemy base HP through GameManager. When that HP drops to 900 or below,
 * eight unit-3 enemies appear at once. In the same frame, wave 2 adds faster repeating spawns of
 * units 1 to 4 and the wave text is updated. Nothing here cancels the wave 1 schedules, so both
 * sets of timers keep running together.
 */
using UnityEngine;

public class EnemySpawnManager : MonoBehaviour
{

    public GameManager GameManager; 

    public GameObject EnemyBase;
    public GameObject EnemyDuck1;
    public GameObject EnemyDuck2;
    public GameObject EnemyDuck3;
    public GameObject EnemyDuck4;
    public GameObject EnemyDuck5;
    public GameObject EnemyDuck6;
    public GameObject EnemyDuck7;
    public GameObject EnemyDuck8;

    /// <summary>
    /// Serialized, so ticking it in the Inspector skips the burst of eight and starts wave 2 on the
    /// first frame.
    /// </summary>
    [SerializeField] private bool wave1_boss;

    private int enemyDuckValue_1 = 50; 
    private int enemyDuckValue_2 = 200;
    private int enemyDuckValue_3 = 1500;
    private int enemyDuckValue_4 = 300;
    private int enemyDuckValue_5 = 450; 
    private int enemyDuckValue_6 = 600;
    private int enemyDuckValue_7 = 750;
    private int enemyDuckValue_8 = 1000; 

    [SerializeField] private bool wave2_start;
    [SerializeField] private bool wave2_boss;

    //Alternate between spawning, waiting, and spawning

    void Start()
    {
        Wave1_spawnRoutine1();
    }

    void Update() {
        // The flag makes this fire only once. Since the base starts at 1000 HP, the first hit that
        // brings it to 900 or below triggers it.
        if (this.GameManager.GetEnemyBaseHP() <= 900 && !wave1_boss)
        {
            Debug.Log("aws");
            enemyUnit_3();
            enemyUnit_3();
            enemyUnit_3();
            enemyUnit_3();
            enemyUnit_3();
            enemyUnit_3();
            enemyUnit_3();
            enemyUnit_3();
            wave1_boss = true;
            WaveTextScript.instance.updateWaveSubNumber(2);
        }

        // wave1_boss was set just above, so this also runs in the same Update call as the burst.
        if(wave1_boss && !wave2_start) {
            Wave2_spawnRoutine1();
            wave2_start = true;

            WaveTextScript.instance.updateWaveNumber(2);
            WaveTextScript.instance.updateWaveSubNumber(1);
        }
    } 

    private void Wave1_spawnRoutine1()
    {
        // InvokeRepeating takes a delay and then a period, both in seconds. Unit 1 comes at 5 s,
        // 17.12 s, 29.24 s and so on; unit 2 starts at 10 s and unit 3 at 42 s.
        InvokeRepeating("enemyUnit_1", 5.0f, 12.12f);
        InvokeRepeating("enemyUnit_2", 10.0f, 32.24f);
        InvokeRepeating("enemyUnit_3", 42.0f, 44.4f);
    }

    private void Wave2_spawnRoutine1()
    {
        // Wave 2 periods are shorter; for example, unit 3 now repeats every 4.44 s after a 4 s
        // delay.
        InvokeRepeating("enemyUnit_1", 5.0f, 10.12f);
        InvokeRepeating("enemyUnit_2", 3.0f, 8.24f);
        InvokeRepeating("enemyUnit_3", 4.0f, 4.44f);
        InvokeRepeating("enemyUnit_4", 4.0f, 12.0f);
    }

    /// <summary>
    /// Every unit spawns at the enemy base position with no rotation. Numbers outside 1 to 8 spawn
    /// nothing.
    /// </summary>
    private void SpawnEnemyUnit(int unitNum)
    {
        switch (unitNum)
        {
            case 1:
                Instantiate(EnemyDuck1, EnemyBase.transform.position, Quaternion.identity);
                break;
            case 2:
                Instantiate(EnemyDuck2, EnemyBase.transform.position, Quaternion.identity);
                break;
            case 3:
                Instantiate(EnemyDuck3, EnemyBase.transform.position, Quaternion.identity);
                break;
            case 4:
                Instantiate(EnemyDuck4, EnemyBase.transform.position, Quaternion.identity);
                break;
            case 5:
                Instantiate(EnemyDuck5, EnemyBase.transform.position, Quaternion.identity);
                break;
            case 6:
                Instantiate(EnemyDuck6, EnemyBase.transform.position, Quaternion.identity);
                break;
            case 7:
                Instantiate(EnemyDuck7, EnemyBase.transform.position, Quaternion.identity);
                break;
            case 8:
                Instantiate(EnemyDuck8, EnemyBase.transform.position, Quaternion.identity);
                break;
        }
    }

    /// <summary>
    /// InvokeRepeating needs the name of a parameterless method, so each wrapper fixes one unit
    /// number.
    /// </summary>
    private void enemyUnit_1()
    {
        SpawnEnemyUnit(1);
    }

    private void enemyUnit_2()
    {
        SpawnEnemyUnit(2);
    }

    private void enemyUnit_3()
    {
        SpawnEnemyUnit(3);
    }

    private void enemyUnit_4()
    {
        SpawnEnemyUnit(4);
    }

    private void enemyUnit_5()
    {
        SpawnEnemyUnit(5);
    }

    private void enemyUnit_6()
    {
        SpawnEnemyUnit(6);
    }

    private void enemyUnit_7()
    {
        SpawnEnemyUnit(7);
    }

    private void enemyUnit_8()
    {
        SpawnEnemyUnit(8);
    } 
}
