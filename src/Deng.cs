/*
 * Tanky, slow duck with 1000 hp that attacks very often for tiny damage. An enemy Deng pays 1000
 * into the wallet once when it dies.
 */
using UnityEngine;

public class Deng : Ducky
{
    void Start()
    {
        initial();
        manager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();

        bubbles = GetComponentInChildren<ParticleSystem>();
        bubbles.Play();

        moveSpeed = 0.8f;
        // atkRate 60 makes Attack wait 5/60 s, about 0.083 s, so 2 damage per hit comes to about
        // 24 per second while in contact.
        atkRate = 60;
        health = DENG_HP;
        damage = 2;
        cooldown = 1000;
        range = 0.2f;

        if(type == UnitType.player)
            moveDir = Vector3.left;
        else if(type == UnitType.enemy)
            moveDir = Vector3.right;
        else 
            Debug.Log("I think you messed up...");

        gameObject.GetComponent<BoxCollider>().center = new Vector3(moveDir.x * (range+1) / 2, 0, 0);
        gameObject.GetComponent<BoxCollider>().size = new Vector3(range, 1, 1);
    }

    void Update()
    {
        if(march && !atBase)
        {
            move();
        }
        
        // Die clears alive as soon as it starts, so this branch and its payout run only on the
        // first frame at zero health.
        if(health <= 0 && alive)
        {
            if(type == UnitType.enemy)
                WalletCounterScript.instance.addWallet(1000);
            StartCoroutine(Die());
        }
    }
}
