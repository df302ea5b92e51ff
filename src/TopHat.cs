using UnityEngine;

/// <summary>
/// Light melee unit worth 200 when an enemy one dies.
/// </summary>
public class TopHat : Ducky
{
    // Start is called before the first frame update
    void Start()
    {
        initial();
        manager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();

        bubbles = GetComponentInChildren<ParticleSystem>();
        bubbles.Play();

        moveSpeed = Random.Range(3.8f, 4.2f);
        atkRate = 4;
        health = TOPHAT_HP;
        damage = 8;
        cooldown = 1000;
        range = 0.5f;

        if(type == UnitType.player)
            moveDir = Vector3.left;
        else if(type == UnitType.enemy)
            moveDir = Vector3.right;
        else 
            Debug.Log("I think you messed up...");

        gameObject.GetComponent<BoxCollider>().center = new Vector3(moveDir.x * (range+1) / 2, 0, 0);
        gameObject.GetComponent<BoxCollider>().size = new Vector3(range, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if(march && !atBase)
        {
            move();
        }
        
        // The alive check limits the payout to one, because Die clears alive.
        if(health <= 0 && alive)
        {
            if(type == UnitType.enemy)
                WalletCounterScript.instance.addWallet(200);
            type = UnitType.dead;
            StartCoroutine(Die());
        }
    }
}
