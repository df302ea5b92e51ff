/*
 * Slow, heavy melee duck that sets its stats in Start, marches until it reaches a base, and starts
 * Die once its health is spent. An enemy Construct adds no money when it dies.
 */
using UnityEngine;

public class Construct : Ducky
{
    void Start()
    {
        initial();
        manager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();

        bubbles = GetComponentInChildren<ParticleSystem>();
        bubbles.Play();

        moveSpeed = Random.Range(2.3f, 2.7f);
        // With atkRate 3, Ducky's Attack waits 5/3 s, about 1.67 s, between hits of 35 damage.
        atkRate = 3;
        health = CONSTRUCT_HP;
        damage = 35;
        // 1000 ms, which ButtonDisabler reads as one second.
        cooldown = 1000;
        range = 0.75f;

        if(type == UnitType.player)
            moveDir = Vector3.left;
        else if(type == UnitType.enemy)
            moveDir = Vector3.right;
        else 
            Debug.Log("I think you messed up...");

        // Places the trigger ahead of the duck. With range 0.75 and moveDir.x -1 the centre is at
        // -0.875, so the box spans -1.25 to -0.5 and starts half a unit out.
        gameObject.GetComponent<BoxCollider>().center = new Vector3(moveDir.x * (range+1) / 2, 0, 0);
        gameObject.GetComponent<BoxCollider>().size = new Vector3(range, 1, 1);
    }

    void Update()
    {
        if(march && !atBase)
            move();
        
        if(health <= 0 && alive)
            StartCoroutine(Die());
    }
}
