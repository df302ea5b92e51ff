/*
 * Yellow duck unit: Start sets its stats and marching direction by side, then sizes its collider
 * as a range probe ahead; Update moves it and starts Die once health reaches zero.
 */
using UnityEngine;

public class Yellow : Ducky
{
    // Start is called before the first frame update
    void Start()
    {
        initial();
        manager = GameObject.FindWithTag("GameController").GetComponent<GameManager>();
        bubbles = GetComponentInChildren<ParticleSystem>();
        bubbles.Play();
        moveSpeed = 8.5f;
        atkRate = 10;
        health = 75;
        damage = 15;
        cooldown = 1000;
        range = 0.5f;
        if (type == UnitType.player)
        {
            moveDir = Vector3.left;
        }
        else if (type == UnitType.enemy)
        {
            moveDir = Vector3.right;
        }
        else
        {
            Debug.Log("I think you messed up...");
        }
        // Moving left with range 0.5 gives center x -0.75, so the 0.5-wide box spans -1 to -0.5,
        // just ahead.
        gameObject.GetComponent<BoxCollider>().center = new Vector3(moveDir.x * (range + 1) / 2, 0, 0);
        gameObject.GetComponent<BoxCollider>().size = new Vector3(range, 1, 1);
    }

    void Update()
    {
        if (march && !atBase)
        {
            move();
        }
        if (health <= 0 && alive)
        {
            StartCoroutine(Die());
        }
    }
}
