/*
 * Fast, fragile duck with 20 hp that strikes very often for 3 damage. An enemy Pink pays 800 into
 * the wallet when it dies.
 */
using UnityEngine;

public class Pink : Ducky
{
    void Start()
    {
        initial();
        manager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();

        bubbles = GetComponentInChildren<ParticleSystem>();
        bubbles.Play();

        // The fastest marcher here, at about 9 units per second.
        moveSpeed = Random.Range(8.8f, 9.2f);
        // 5/50 gives 0.1 s between hits, so 3 damage per hit comes to about 30 per second.
        atkRate = 50;
        health = PINK_HP;
        damage = 3;
        // 2000 ms keeps its button hidden for 2 s in ButtonDisabler.
        cooldown = 2000;
        range = 0.1f;

        if(type == UnitType.player)
            moveDir = Vector3.left;
        else if(type == UnitType.enemy)
            moveDir = Vector3.right;
        else 
            Debug.Log("I think you messed up...");

        // range 0.1 makes a thin trigger from 0.5 to 0.6 units ahead.
        gameObject.GetComponent<BoxCollider>().center = new Vector3(moveDir.x * (range+1) / 2, 0, 0);
        gameObject.GetComponent<BoxCollider>().size = new Vector3(range, 1, 1);
    }

    void Update()
    {
        if(march && !atBase)
            move();
        
        if(health <= 0 && alive)
        {
            // The alive guard limits the 800 reward to a single payout, paid for an enemy unit only.
            if(type == UnitType.enemy)
                WalletCounterScript.instance.addWallet(800);
            StartCoroutine(Die());
        }
    }
}
