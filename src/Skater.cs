/*
 * Fast duck with 50 hp that moves 9 units per second and hits for 20. Its death adds no money.
 */
using UnityEngine;

public class Skater : Ducky
{
    void Start()
    {
        initial();
        manager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();

        bubbles = GetComponentInChildren<ParticleSystem>();
        bubbles.Play();

        moveSpeed = 9;
        // 5/7 gives about 0.71 s between hits, or about 28 damage per second.
        atkRate = 7;
        health = SKATER_HP;
        damage = 20;
        cooldown = 1000;
        range = 0.6f;

        if(type == UnitType.player)
            moveDir = Vector3.left;
        else if(type == UnitType.enemy)
            moveDir = Vector3.right;
        else 
            Debug.Log("I think you messed up...");

        // range 0.6 puts the trigger from 0.5 to 1.1 units ahead.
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
