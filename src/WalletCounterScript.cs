using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Shows the wallet and colours the four spawn buttons. Colours refresh every 2 seconds, so they
/// can lag a wallet change by up to that long.
/// </summary>
public class WalletCounterScript : MonoBehaviour
{
    public GameManager GameManager;
    public SpawnManager SpawnManager;

    public GameObject Button1;
    public GameObject Button2;
    public GameObject Button3;
    public GameObject Button4;

    public static WalletCounterScript instance;
    public TextMeshProUGUI walletCounterText;
    public int walletCounter;

    private void Awake() {
        // Last instance to wake wins; other scripts can reach this through the static field.
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Upon loading the starting scene from nothing...
        walletCounterText.text = "Wallet: $" + walletCounter.ToString();
        // Let's check every 2 seconds which buttons we can and cannot afford
        InvokeRepeating("updateButtonColours", 0f, 2f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Sets only the local copy and the label, not GameManager's balance; use addWallet to change
    /// the actual wallet.
    /// </summary>
    public void updateWallet(int walletAmount)
    {
        walletCounter = walletAmount;
        walletCounterText.text = "Wallet: $" + walletCounter.ToString();
    }

    public void addWallet(int addAmount)
    {
        Debug.Log("WalletCounterScript.addWallet(" + addAmount.ToString() + ")");
        // GameManager holds the real balance; this adds to it and then re-reads it so the label
        // shows what GameManager stored.
        GameManager.SetWallet(GameManager.GetWallet() + addAmount);
        updateWallet(GameManager.GetWallet());
    }

    /// <summary>
    /// A button turns green when the wallet holds at least that duck's cost, as SpawnUnit buys it.
    /// </summary>
    public void updateButtonColours()
    {
        // Update the colors of the button, only colored if affordable.
        // Button1
        if (this.GameManager.GetWallet() >= this.SpawnManager.duckValue_1)
        {
            // Set the component
            Button1.GetComponent<Image>().color = Color.green;
        }
        else
        {
            // Disabled gray color
            Button1.GetComponent<Image>().color = Color.gray;
        }

        // Button2
        if (this.GameManager.GetWallet() >= this.SpawnManager.duckValue_2)
        {
            // Set the component
            Button2.GetComponent<Image>().color = Color.green;
        }
        else
        {
            // Disabled gray color
            Button2.GetComponent<Image>().color = Color.gray;
        }

        // Button3
        if (this.GameManager.GetWallet() >= this.SpawnManager.duckValue_3)
        {
            // Set the component
            Button3.GetComponent<Image>().color = Color.green;
        }
        else
        {
            // Disabled gray color
            Button3.GetComponent<Image>().color = Color.gray;
        }

        // Button4
        if (this.GameManager.GetWallet() >= this.SpawnManager.duckValue_4)
        {
            // Set the component
            Button4.GetComponent<Image>().color = Color.green;
        }
        else
        {
            // Disabled gray color
            Button4.GetComponent<Image>().color = Color.gray;
        }
    }
}
