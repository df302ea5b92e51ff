/*
 * Shows both base HP values as text. Ducky calls the matching per-side update right after it
 * damages a base, and a timer refreshes both every 2 seconds from the start.
 */
using UnityEngine;
using TMPro;

public class HealthCounterScript : MonoBehaviour
{
    public GameManager GameManager;

    public int playerHealthCounter = 1000;
    public int enemyHealthCounter = 1000;

    public static HealthCounterScript instance;

    public TextMeshProUGUI playerHealthCounterText;
    public TextMeshProUGUI enemyHealthCounterText;


    void Awake()
    {
        // Set in Awake so that other scripts can use instance from their Start onward; a second
        // copy would replace it.
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The zero delay fills the text at once, and it then refreshes every 2 s.
        InvokeRepeating("updateHealthCounters", 0, 2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void updatePlayerHealth()
    {
        // Reads from GameManager rather than from its own field, so the text matches the stored
        // HP.
        playerHealthCounter = this.GameManager.GetPlayerBaseHP();
        playerHealthCounterText.text = "HP: " + playerHealthCounter.ToString();
    }

    public void updateEnemyHealth()
    {
        enemyHealthCounter = this.GameManager.GetEnemyBaseHP();
        enemyHealthCounterText.text = "HP: " + enemyHealthCounter.ToString();
    }

    public void updateHealthCounters()
    {
        updatePlayerHealth();
        updateEnemyHealth();
    }
}
