/*
 * Shows the current wave as "Wave: N - M" in a TextMeshPro label and exposes itself through a
 * static instance set in Awake.
 */
using UnityEngine;
using TMPro;

public class WaveTextScript : MonoBehaviour
{
    public GameManager GameManager;
    /// <summary>
    /// Holds the most recently awakened instance, so a later one overwrites it.
    /// </summary>
    public static WaveTextScript instance;
    public int waveNumber = 1;
    public int waveSubNumber = 1;
    public TextMeshProUGUI WaveNumberText;

    private void Awake() {
        instance = this;
    }
    
    void Start()
    {
        WaveNumberText.text = "Wave: " + waveNumber.ToString() + " - " + waveSubNumber.ToString();
    }

    void Update()
    {
        
    }

    // Method to update the wave number...
    public void updateWaveNumber(int wave)
    {
        waveNumber = wave;
        // The whole label is rebuilt from both numbers, e.g. wave 3 with sub number 2 gives "Wave:
        // 3 - 2".
        WaveNumberText.text = "Wave: " + waveNumber.ToString() + " - " + waveSubNumber.ToString();
    }

    // Method to update the wave sub number...
    public void updateWaveSubNumber(int wave)
    {
        waveSubNumber = wave;
        WaveNumberText.text = "Wave: " + waveNumber.ToString() + " - " + waveSubNumber.ToString();
    }
    
}
