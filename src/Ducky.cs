/*
 * Shared base for every duck unit: subclasses set their stats in Start, and Ducky then moves them,
 * fights through trigger contacts and handles death. While the trigger box in front touches
 * something on targetLayer, OnTriggerStay damages a duck or a base through GameManager. Attack
 * pauses marching for one attack interval. Die turns the unit into a sinking body that is
 * destroyed 1.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public abstract class Ducky : MonoBehaviour
{
    //hp for all ducks (cost)
    protected const int PINK_HP = 20;
    protected const int TOPHAT_HP = 40;
    protected const int DOCTOR_HP = 100;
    protected const int DENG_HP = 1000;
    protected const int SAILOR_HP = 75;
    protected const int YELLOW_HP = 50;
    protected const int CONSTRUCT_HP = 250;
    protected const int SKATER_HP = 50;
    /// <summary>
    /// dead marks a unit whose Die has started.
    /// </summary>
    protected enum UnitType {player, enemy, dead}
    
    [SerializeField] protected UnitType type;
    [SerializeField] protected bool march;
    [SerializeField] protected bool attacking;
    [SerializeField] protected bool atBase;
    [SerializeField] protected bool alive;

    //all units can be modified individually
    protected Vector3 moveDir;
    /// <summary>
    /// Attack uses this value twice: the animation speed is atkRate/5 and the pause is 5/atkRate
    /// seconds, so a value of 5 gives 1x speed and a 1 s pause.
    /// </summary>
    protected int atkRate;          //higher speed = faster attacks
    protected int damage;
    /// <summary>
    /// Milliseconds, read by ButtonDisabler and SpawnManager.
    /// </summary>
    protected int cooldown;
    protected int maxHealth;
    [SerializeField] protected int health;
    protected float moveSpeed;
    protected float range;
    [SerializeField] private LayerMask targetLayer;

    [SerializeField] protected GameManager manager;
    protected ParticleSystem bubbles;
    protected Transform model;
    protected Vector3 origModelPos;

    [SerializeField] protected Animator atk;

    /// <summary>
    /// Must run before the other members. model is taken as the third child, so the prefab needs at
    /// least three children.
    /// </summary>
    public void initial()
    {
        march = true;
        alive = true;
        atBase = false;
        attacking = false;
        model = transform.GetChild(2);
        origModelPos = model.position;
    }

    public void Hurt(int power) {
        // There is no clamp, so health can go negative; the subclass Update treats any value at or
        // below zero as death.
        health -= power;
    }

    
    public void move () {
        // Scaled by Time.deltaTime, so moveSpeed is in units per second along moveDir in local
        // space.
        gameObject.transform.Translate(moveDir * moveSpeed * Time.deltaTime);
    }

    public IEnumerator Die () {
        alive = false;
        type = UnitType.dead;
        bubbles.Stop();

        march = true;
        // Setting march true and moveDir down lets the subclass Update sink the body, as long as
        // atBase is false.
        moveDir = Vector3.down;
        yield return new WaitForSeconds(1.5f);
        Destroy(gameObject);
    }

    private void OnTriggerStay(Collider col) {
        // The LayerMask converts to its int mask, and Log2 turns a single-layer mask back into its
        // index (1<<7 = 128 gives 7). The attacking check lets only one hit land per attack
        // interval, although OnTriggerStay fires every physics step.
        if(health > 0 && col.gameObject.layer == Mathf.Log(targetLayer, 2) && !attacking)
        {
            // Attack runs up to its first yield right away, so attacking is already true before
            // the next OnTriggerStay.
            StartCoroutine(Attack());

            if(col.GetComponent<Ducky>() != null)
            {
                col.GetComponent<Ducky>().Hurt(damage);
            }
            else if(col.tag == "Enemy Base") 
            {
                manager.SetEnemyBaseHP(manager.GetEnemyBaseHP() - damage);
                // Nothing after initial clears atBase, so from here on the unit stays at the base
                // and keeps hitting it.
                atBase = true;
                HealthCounterScript.instance.updateEnemyHealth();
            }
            else if(col.tag == "Player Base")
            {
                manager.SetPlayerBaseHP(manager.GetPlayerBaseHP() - damage);
                atBase = true;
                HealthCounterScript.instance.updatePlayerHealth();
            } 
        }
    }
    private void OnTriggerExit(Collider col) {
        if(health > 0 && attacking && col.gameObject.layer == Mathf.Log(targetLayer, 2) )
        {
            // Marching resumes only when the target leaves during an attack interval, while
            // attacking is still true.
            march = true;
            bubbles.Play();
        }
    }
    //attack
    private IEnumerator Attack() {
        atk.SetBool("attacking", true);
        atk.speed = atkRate/5f;

        attacking = true;
        bubbles.Stop();
        march = false;
        // For atkRate 50 this wait is 0.1 s. march stays false afterwards until OnTriggerExit or
        // Die sets it.
        yield return new WaitForSeconds(5f/atkRate);
        attacking = false;
        atk.SetBool("attacking", false);
    }


    public int getCooldown()
    {
        return cooldown;
    }
}
