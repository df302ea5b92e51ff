/*
 * Holds both base HP values and the wallet. The wallet starts at 500 and gains incomeSpeed every
 * half second. Update checks HP each frame for a loss or a cleared level, and the Q key buys
 * player unit 1 through SpawnManager. Clearing the level resets both bases to 1000 and destroys
 * the ducks on layers 6 and 7 inside this object's box.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private const int INIT_MONEY = 500;
    private const int initialHP = 1000;
    
    [SerializeField] private int playerShipHP;
    [SerializeField] private int enemyShipHP;
    [SerializeField] private int wallet;
    private int incomeSpeed;
    public SpawnManager spawner;

    // Start is called before the first frame update
    void Start()
    {
        playerShipHP = initialHP;
        enemyShipHP = initialHP;
        wallet = INIT_MONEY;
        incomeSpeed = 1;
        // The first payout comes after 1 s and then every 0.5 s, so incomeSpeed 1 gives 2 money
        // per second.
        InvokeRepeating("addMoney", 1, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        // The loss is checked first, so if both bases reach zero in the same frame the game is
        // lost.
        if(playerShipHP <= 0) {
            Lose();
        } else if (enemyShipHP <= 0) {
            LevelComplete();
        }

        if(Input.GetKeyDown(KeyCode.Q))
        {
            spawner.SpawnUnit(1);
        }
        
    }

    public int GetEnemyBaseHP() {
        return enemyShipHP;
    }

    public int GetPlayerBaseHP() {
        return playerShipHP;
    }

    public void SetEnemyBaseHP(int newHealth) {
        enemyShipHP = newHealth;
    }

    public void SetPlayerBaseHP(int newHealth) {
        playerShipHP = newHealth;
    }

    public int GetWallet() {
        return wallet;
    }

    public void SetWallet(int newMoney) {
        wallet = newMoney;
    }

    private void addMoney() {
        wallet += incomeSpeed;
        WalletCounterScript.instance.updateWallet(wallet);
    }

    private void LevelComplete() {
        // HP is reset before the burn so that the next Update does not call LevelComplete again.
        playerShipHP = initialHP;
        enemyShipHP = initialHP;
        
        // These are layer masks: 1 << 7 = 128 selects only layer 7, and 1 << 6 = 64 selects only
        // layer 6.
        burnDucks(1 << 7); //player
        burnDucks(1 << 6); //enemy
        
    }
    
    private void Lose() {
        SceneManager.LoadScene(2);
    }

    private void OnTriggerExit(Collider other) {
        // Destroys anything that leaves this object's trigger.
        Destroy(other.gameObject);
    }

    private void burnDucks(LayerMask layer)
    {
        Debug.Log(((int)Mathf.Pow(2, layer)).ToString() + ", " + layer.ToString());
        // The half extents are localScale/2, so the box matches this transform's scale around its
        // position, unrotated.
        Collider[] colliders = Physics.OverlapBox(transform.position, transform.localScale / 2, Quaternion.identity, layer);
        for(int i = 0; i < colliders.Length; i++)
        {
            // Bases on the same layers are kept.
            if(colliders[i].tag != "Player Base" && colliders[i].tag != "Enemy Base")
                Destroy(colliders[i].gameObject);
        }    
    }
}
