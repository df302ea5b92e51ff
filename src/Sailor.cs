/*
 * Long-reach duck with 75 hp, speed 5 and 25 damage per hit. Its death adds no money.
 */
using UnityEngine;

public class Sailor : Ducky
{
    void Start()
    {
        initial();
        manager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();

        bubbles = GetComponentInChildren<ParticleSystem>();
        bubbles.Play();

        moveSpeed = 5;
        // 5/5 gives one hit per second.
        atkRate = 5;
        health = SAILOR_HP;
        damage = 25;
        cooldown = 1000;
        range = 0.9f;

        if(type == UnitType.player)
            moveDir = Vector3.left;
        else if(type == UnitType.enemy)
            moveDir = Vector3.right;
        else 
            Debug.Log("I think you messed up...");

        // range 0.9 gives a long trigger from 0.5 to 1.4 units ahead, so contact starts farther
        // out than for the shorter-ranged ducks.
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
