/*
 * Mid-speed duck with 100 hp that deals 25 damage once per second (atkRate 5 gives 5/5 s). Its
 * 5000 ms cooldown keeps its button hidden for 5 s, and an enemy Doctor pays 500 when it dies.
 */
using UnityEngine;

public class Doctor : Ducky
{
    void Start()
    {
        initial();
        manager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();

        bubbles = GetComponentInChildren<ParticleSystem>();
        bubbles.Play();

        // The random speed between 3.3 and 3.7 spreads out Doctors that are spawned together.
        moveSpeed = Random.Range(3.3f, 3.7f);
        atkRate = 5;
        health = DOCTOR_HP;
        damage = 25;
        cooldown = 5000;
        range = 0.4f;

        if(type == UnitType.player)
            moveDir = Vector3.left;
        else if(type == UnitType.enemy)
            moveDir = Vector3.right;
        else 
            Debug.Log("I think you messed up...");

        // range 0.4 gives a trigger from 0.5 to 0.9 units ahead in the march direction.
        gameObject.GetComponent<BoxCollider>().center = new Vector3(moveDir.x * (range+1) / 2, 0, 0);
        gameObject.GetComponent<BoxCollider>().size = new Vector3(range, 1, 1);
    }

    void Update()
    {
        if(march && !atBase)
            move();
        
        if(health <= 0 && alive)
        {
            if(type == UnitType.enemy)
                WalletCounterScript.instance.addWallet(500);
            StartCoroutine(Die());
        }
    }
}
