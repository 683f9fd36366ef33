/*
 * Runs a battle screen whose menus are driven entirely by the keyboard. Each frame, Update reads
 * the up, down, space, right ctrl and p keys. It moves one of three integer cursors: count for the
 * main menu, count2 for the fight menu and count3 for the bag menu. It then shows the arrow
 * renderer that matches each cursor, and confirming a row either opens a sub-menu or starts one of
 * the coroutines OpAttack, OpAttack2, OpAttack3 or pot. Those coroutines hide the open menu, play
 * timed renderer swaps, and change the static PlayerStats, Money and Inventory fields. Then the
 * side whose health is PlayerStats.curHealth2 strikes back unless its health reached 0. A battle
 * ends from Run or when either health value reaches 0, which turns MainCamera on, turns
 * CombatCamera off and clears PlayerStats.isInCombat.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// The object this component sits on needs an AudioSource, because Run calls audio.Stop and
/// audio.PlayOneShot on it, and MainCamera, CombatCamera and invText must be assigned in the
/// inspector.
/// </summary>
[Serializable]
public class CombatMenu : MonoBehaviour
{
    /// <summary>
    /// gos is only a scratch reference: almost every block reassigns it with FindGameObjectWithTag
    /// right before toggling that object's renderer, so between frames it just holds the last
    /// object looked up.
    /// </summary>
    public GameObject gos; //Game Object for selecting the player's options from the menu
    /// <summary>
    /// Arrow keys keep count between 1 and 3; the coroutines and pot set it to 5, a value no row
    /// block handles, so space cannot trigger a main-menu action during an animation.
    /// </summary>
    public int count; //Keeps track of the player's chosen option in the main combat option menu
    /// <summary>
    /// count2 starts at 5, becomes 1 when Fight is chosen, moves between 1 and 3, and goes back to
    /// 5 the moment an attack coroutine starts.
    /// </summary>
    public int count2; //Keeps track of the player's chosen attack in the fight option menu
    /// <summary>
    /// count3 starts at 5, becomes 1 when Bag is opened, moves between 1 and 3, and is set back to
    /// 5 when the bag closes or a potion is used.
    /// </summary>
    public int count3; //Keeps track of the player's chosen option in the bag option menu
    public GameObject MainCamera; //Main Camera
    public GameObject CombatCamera; //Camera for when a battle is initiated
    //variables to show if each of the below menus are active
    public bool cmbMenuActive;
    public bool ftMenuActive;
    public bool bgMenuActive;
    public GameObject invText; //Inventory text that puts what the player has in the bag
    public AudioClip battlesong; //Song played in battles
    public AudioClip pallettown; //Song played in overworld

    /// <summary>
    /// Unity creates MonoBehaviours itself, and serialized field values saved with the component
    /// replace these public fields after construction, so these are only defaults; Start forces
    /// count2 and count3 to 5 again but leaves count and cmbMenuActive as loaded.
    /// </summary>
    public CombatMenu()
    {
        count = 1;
        count2 = 5;
        count3 = 5;
        cmbMenuActive = true;
    }

    //resets all variables at start and initialzes all the menus to their default position
    public virtual void Start()
    {
        // Parking both sub-menu cursors at 5 means no fight or bag row is drawn or reacts to keys
        // until its menu is opened from the main menu.
        count3 = 5;
        count2 = 5;
        //Initializes the game object used to draw wild pokemon
        gos = GameObject.FindGameObjectWithTag("bulba2");
        // Every tag looked up in Start must belong to an object in the scene with a renderer,
        // because the result is used on the next line without any check.
        gos.renderer.enabled = false;
        //Initializes the game object used to draw player pokemon
        gos = GameObject.FindGameObjectWithTag("Jet");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("Hydro");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("Shell");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("charm2");
        gos.renderer.enabled = false;
        //Gets each of the combat menu arrows and disables them initially, except for the first option which is initially enabled
        gos = GameObject.FindGameObjectWithTag("cmbArrow1");
        gos.renderer.enabled = true;
        gos = GameObject.FindGameObjectWithTag("cmbArrow2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("cmbArrow3");
        gos.renderer.enabled = false;
        // The fight panel, its three cursors and the three move labels all start hidden; choosing
        // Fight with space shows the panel, the first cursor and the labels.
        gos = GameObject.FindGameObjectWithTag("FightMenu");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow1");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow3");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk1");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk3");
        gos.renderer.enabled = false;
        // The bag panel and its three cursors start hidden until Bag is chosen with space.
        gos = GameObject.FindGameObjectWithTag("BagMenu");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("bgArrow1");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("bgArrow2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("bgArrow3");
        gos.renderer.enabled = false;
    }
    //This is the instructions that the game will loop every frame when in combat
    public virtual void Update()
    {
        //When the player is able to manipulate the values in the combat menu,they will able to move the arrow with the arrow keys
        if (cmbMenuActive)
        {

            // Up subtracts one and floors at 1, so pressing up on Fight gives 0 and is set back to
            // 1 rather than wrapping; the isInCombat and CombatCamera conditions keep the arrows
            // from moving the cursor while the overworld camera is in use.
            if (Input.GetKeyDown("up") && PlayerStats.isInCombat && CombatCamera.active)
            {
                count = count - 1;
                Debug.Log(count);
                if (count <= 1)
                {
                    count = 1;
                }
                if (count > 5)
                {
                    count = 5;
                }

            }
            // Down caps at 3: from Fight (1) it gives 2, from Bag (2) it gives 3, and from Run (3)
            // it gives 4, which falls in the 3 to 5 range and is set back to 3.
            if (Input.GetKeyDown("down") && PlayerStats.isInCombat && CombatCamera.active)
            {
                count = count + 1;
                Debug.Log(count);
                if ((count >= 3) && (count <= 5))
                {
                    count = 3;

                }
                if (count > 5)
                {
                    count = 5;
                }
            }
        }
        //When the player is able to manipulate the values in the fight menu, they will able to move the arrow with the arrow keys
        if (ftMenuActive)
        {

            // Only moves while ftMenuActive is set, which Fight turns on and cmbMenuActive off, so
            // up and down change count2 alone and count stays 1 under the open fight menu.
            if (Input.GetKeyDown("up") && PlayerStats.isInCombat && CombatCamera.active)
            {
                count2 = count2 - 1;
                Debug.Log(count);
                if (count2 <= 1)
                {
                    count2 = 1;
                }
            }

            // Down is capped at 3, so the third move row is the last; 1, 2 and 3 are the only
            // values with a row block below.
            if (Input.GetKeyDown("down") && PlayerStats.isInCombat && CombatCamera.active)
            {
                count2 = count2 + 1;
                Debug.Log(count2);
                if (count2 >= 3)
                {

                    count2 = 3;

                }
            }
        }
        //When the player is able to manipulate the values in the bag menu, they will able to move the arrow with the arrow keys
        if (bgMenuActive)
        {

            // Same 1 to 3 clamping as the fight menu, applied to count3 while the bag is open.
            if (Input.GetKeyDown("up") && PlayerStats.isInCombat && CombatCamera.active)
            {
                count3 = count3 - 1;
                Debug.Log(count);
                if (count3 <= 1)
                {
                    count3 = 1;
                }
            }

            // From the third bag row a further down press gives 4 and is set back to 3.
            if (Input.GetKeyDown("down") && PlayerStats.isInCombat && CombatCamera.active)
            {
                count3 = count3 + 1;
                Debug.Log(count3);
                if (count3 >= 3)
                {

                    count3 = 3;

                }
            }
        }
        //When the count1 is equal to 1, the arrow points to Fight. This is the default state of the battle menu
        if ((count == 1))
        {
            // This block runs on every frame that count is 1, whether or not the main menu is
            // active, so the three main arrows are rewritten each frame rather than only when the
            // cursor moves.
            gos = GameObject.FindGameObjectWithTag("cmbArrow1");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("cmbArrow2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("cmbArrow3");
            gos.renderer.enabled = false;
            // Because count stays 1 while the fight menu is open, pressing space again repeats
            // this setup and puts the fight cursor back on the first move.
            if (Input.GetKeyDown("space") && PlayerStats.isInCombat && CombatCamera.active)
            {
                //Moves player to fight menu
                gos = GameObject.FindGameObjectWithTag("FightMenu");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("ftArrow1");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("atk1");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("atk2");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("atk3");
                gos.renderer.enabled = true;
                // Parking count3 at 5 keeps every bag row unselectable while the fight menu is up.
                count3 = 5;
                //Makes count2 to the default state of the fight menu to make browsing the attacks easier
                count2 = 1;
                cmbMenuActive = false;
                bgMenuActive = false;
                ftMenuActive = true;
            }
        }
        //When count is equal to 2, the arrow points to the bag option
        if ((count == 2))
        {
            // The Bag arrow shows whenever count is 2; while the bag is open count stays 2, so
            // this keeps running under the bag menu.
            gos = GameObject.FindGameObjectWithTag("cmbArrow1");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("cmbArrow2");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("cmbArrow3");
            gos.renderer.enabled = false;
            // The count3 != 3 condition stops space from reopening the bag while the close row is
            // selected; on rows 1 and 2 another space repeats the opening and moves the bag cursor
            // back to the first row.
            if (Input.GetKeyDown("space") && PlayerStats.isInCombat && CombatCamera.active && count3 != 3)
            {
                //Moves player to bag option
                gos = GameObject.FindGameObjectWithTag("BagMenu");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("invText");
                gos.renderer.enabled = true;
                // The listing is built once when the bag opens from the first two inventoryArray
                // entries; for example 3 and 2 give "Potion[3]" and "Pokeball[2]" on two lines,
                // and it is not refreshed while the bag stays open.
                invText.guiText.text = "Potion[" + Inventory.inventoryArray[0] + "]\nPokeball[" + Inventory.inventoryArray[1] + "]";
                cmbMenuActive = false;
                ftMenuActive = false;
                bgMenuActive = true;
                //Sets the count3 to default state
                count3 = 1;
            }
        }
        //When count is equal to 3, the arrow points to the run option. This is the decision to exit the battle.
        if ((count == 3))
        {
            // On Run the third arrow shows; unlike Fight and Bag, the space check below has no
            // combat or camera condition.
            gos = GameObject.FindGameObjectWithTag("cmbArrow1");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("cmbArrow2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("cmbArrow3");
            gos.renderer.enabled = true;
            //Activate menu and cameras back to the overworld and stops combat music
            if (Input.GetKeyDown("space"))
            {
                // Resetting count to 1 and the flags to their defaults leaves the menu on Fight
                // for the next battle before the cameras are swapped.
                count = 1;
                cmbMenuActive = true;
                bgMenuActive = false;
                ftMenuActive = false;
                MainCamera.active = true;
                CombatCamera.active = false;
                PlayerStats.isInCombat = false;
                // Stop ends whatever clip this object's AudioSource is playing, and PlayOneShot
                // then plays pallettown once.
                audio.Stop();
                audio.PlayOneShot(pallettown);
            }
        }
        //Cannot select pokemon
        if ((count == 5))
        {
        }
        //When count2 is equal to 1, the arrow points to the first move option. This is the default state of the fight menu
        if ((count2 == 1))
        {
            // The move rows respond whenever count2 is 1 to 3, without testing ftMenuActive; each
            // attack coroutine sets count2 to 5 before its first yield, so the key cannot start a
            // second attack on later frames.
            gos = GameObject.FindGameObjectWithTag("ftArrow1");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("ftArrow2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("ftArrow3");
            gos.renderer.enabled = false;
            // Right ctrl confirms a move, and the first move needs at least the 10 energy OpAttack
            // takes. StartCoroutine with a string finds the method by name at run time, so
            // renaming OpAttack, OpAttack2, OpAttack3 or pot breaks these calls without a compile
            // error.
            if ((Input.GetKeyDown("right ctrl") && (PlayerStats.curEnergy >= 10)))
            {
                StartCoroutine("OpAttack");
            }
        }
        //When count2 is equal to 2, the arrow points to the second move option
        if ((count2 == 2))
        {
            gos = GameObject.FindGameObjectWithTag("ftArrow1");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("ftArrow2");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("ftArrow3");
            gos.renderer.enabled = false;
            // OpAttack2 costs no energy and adds 15, so it is offered only while curEnergy is
            // under 100.
            if ((Input.GetKeyDown("right ctrl") && (PlayerStats.curEnergy < 100)))
            {
                StartCoroutine("OpAttack2");
            }
        }
        //When count2 is equal to 3, the arrow points to the ultimate move option. It requires 40 charge to use this move
        if ((count2 == 3))
        {
            gos = GameObject.FindGameObjectWithTag("ftArrow1");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("ftArrow2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("ftArrow3");
            gos.renderer.enabled = true;
            // The 40 threshold matches the 40 that OpAttack3 subtracts at the start of its branch.
            if ((Input.GetKeyDown("right ctrl") && (PlayerStats.curEnergy >= 40)))
            {
                StartCoroutine("OpAttack3");
            }
        }
        //count3 is equal to 1, this is the default state of the bag menu. It points to potion option
        if ((count3 == 1))
        {
            // The first bag row is the only one with a use action; pressing p there starts pot.
            gos = GameObject.FindGameObjectWithTag("bgArrow1");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("bgArrow2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow3");
            gos.renderer.enabled = false;
            // The repeated count3 == 1 test is always true inside this block; the health and
            // potion conditions gate the call, and pot checks the potion count again before using
            // one.
            if (((Input.GetKeyDown("p") && (count3 == 1)) && ((PlayerStats.curHealth < 100) && (Inventory.inventoryArray[0] >= 1))))
            {
                StartCoroutine("pot");
            }
        }
        //count3 is equal to 2, it points to the pokeball option
        if ((count3 == 2))
        {
            // The second bag row shows its arrow but no key is handled here for it.
            gos = GameObject.FindGameObjectWithTag("bgArrow1");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow2");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("bgArrow3");
            gos.renderer.enabled = false;
        }
        //count3 is equal to 3. Choosing this option closes the bag menu and returns to the combat menu
        if ((count3 == 3))
        {
            // The third bag row closes the bag with p and hands control back to the main menu.
            gos = GameObject.FindGameObjectWithTag("bgArrow1");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow3");
            gos.renderer.enabled = true;
            // Closing parks count3 at 5 and sets count to 1, so on the next frame the count 1
            // block redraws the Fight arrow and up and down move count again.
            if ((Input.GetKeyDown("p") && (count3 == 3)))
            {
                gos = GameObject.FindGameObjectWithTag("BagMenu");
                gos.renderer.enabled = false;
                gos = GameObject.FindGameObjectWithTag("bgArrow1");
                gos.renderer.enabled = false;
                gos = GameObject.FindGameObjectWithTag("bgArrow2");
                gos.renderer.enabled = false;
                gos = GameObject.FindGameObjectWithTag("bgArrow3");
                gos.renderer.enabled = false;
                invText.guiText.text = string.Empty;
                cmbMenuActive = true;
                bgMenuActive = false;
                count3 = 5;
                count = 1;
            }
        }
    }
    //Coroutine for attack 1. Deals 15 damage plus a fifth of the player's reputation to the wild pokemon
    //It will also reduce the player's pokemon's charge by 10
    public virtual IEnumerator OpAttack()
    {
        // These assignments run before the first yield, in the same frame StartCoroutine is
        // called, so count and count2 at 5 already block every main and fight row while the
        // animation plays.
        cmbMenuActive = false;
        ftMenuActive = false;
        count2 = 5;
        count = 5;
        gos = GameObject.FindGameObjectWithTag("FightMenu");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow1");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow3");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk1");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk3");
        gos.renderer.enabled = false;
        // On the path where the opponent survives, damage lands after 2 + 1 + 2 + 2 = 7 s and the
        // counterattack after a further 4 + 2 + 2 = 8 s, about 15 s after the key press.
        yield return new WaitForSeconds(2);
        //If the player has starter Jet as their pokemon
        if ((PlayerStats.i == 0))
        {
            // The 10 energy is taken at the start of the branch, before any damage is worked out.
            PlayerStats.curEnergy -= 10;
            yield return new WaitForSeconds(1);
            //Activate Jet's attack animation
            gos = GameObject.FindGameObjectWithTag("Jet");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("Jet");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            // Example: with Money.reputation at 50 the opponent loses 15 + 50 / 5 = 25 health.
            PlayerStats.curHealth2 -= 15 + (Money.reputation / 5);
            //If the wild pokemon's health reaches 0, the battle ends and you receive a reward in money and reputation
            if ((PlayerStats.curHealth2 <= 0))
            {
                // Health is clamped to 0 rather than left negative before the rewards are given.
                PlayerStats.curHealth2 = 0;
                Money.reputation += 50;
                Money.money += 20;
                // The 5 s pause keeps the battle view up after the knockout before the cameras
                // switch back.
                yield return new WaitForSeconds(5);
                count = 1;
                cmbMenuActive = true;
                bgMenuActive = false;
                ftMenuActive = false;
                MainCamera.active = true;
                CombatCamera.active = false;
                PlayerStats.isInCombat = false;
            }
            //Otherwise the wild pokemon's will continue until one of them is defeated
            else
            {
                yield return new WaitForSeconds(4);
                //Bulbasaur's get hurt animation
                gos = GameObject.FindGameObjectWithTag("bulba2");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("bulba");
                gos.renderer.enabled = false;
                yield return new WaitForSeconds(2);
                gos = GameObject.FindGameObjectWithTag("bulba2");
                gos.renderer.enabled = false;
                gos = GameObject.FindGameObjectWithTag("bulba");
                gos.renderer.enabled = true;
                yield return new WaitForSeconds(2);
                //Bulbasaur's attack animation
                PlayerStats.curHealth -= 15 + (Money.reputation / 2.5f);
                if ((PlayerStats.curHealth <= 0))
                {
                    PlayerStats.curHealth = 0;
                    // A loss takes 50 reputation, which lowers both damage formulas in the next
                    // fight.
                    Money.reputation -= 50;
                    yield return new WaitForSeconds(5);
                    count = 1;
                    cmbMenuActive = true;
                    bgMenuActive = false;
                    ftMenuActive = false;
                    MainCamera.active = true;
                    CombatCamera.active = false;
                    PlayerStats.isInCombat = false;
                }
            }
            // Both outcomes reach these lines, so the main menu comes back on Fight; after a
            // knockout this just leaves the menu at its default for the next battle.
            count = 1;
            cmbMenuActive = true;
        }
        //If the player has the second starter Charmander as their pokemon, the below code will be used instead. It works in the same way as the first one above
        if ((PlayerStats.i == 1))
        {
            PlayerStats.curEnergy -= 10;
            yield return new WaitForSeconds(1);
            gos = GameObject.FindGameObjectWithTag("Jet");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("Jet");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            PlayerStats.curHealth2 -= 15 + (Money.reputation / 5);
            if ((PlayerStats.curHealth2 <= 0))
            {
                PlayerStats.curHealth2 = 0;
                Money.reputation += 50;
                Money.money += 20;
                yield return new WaitForSeconds(5);
                count = 1;
                cmbMenuActive = true;
                bgMenuActive = false;
                ftMenuActive = false;
                MainCamera.active = true;
                CombatCamera.active = false;
                PlayerStats.isInCombat = false;
            }
            else
            {
                yield return new WaitForSeconds(4);
                gos = GameObject.FindGameObjectWithTag("charm2");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("charm");
                gos.renderer.enabled = false;
                yield return new WaitForSeconds(2);
                gos = GameObject.FindGameObjectWithTag("charm2");
                gos.renderer.enabled = false;
                gos = GameObject.FindGameObjectWithTag("charm");
                gos.renderer.enabled = true;
                yield return new WaitForSeconds(2);
                PlayerStats.curHealth -= 15 + (Money.reputation / 2.5f);
                if ((PlayerStats.curHealth <= 0))
                {
                    PlayerStats.curHealth = 0;
                    Money.reputation -= 50;
                    yield return new WaitForSeconds(5);
                    count = 1;
                    cmbMenuActive = true;
                    bgMenuActive = false;
                    ftMenuActive = false;
                    MainCamera.active = true;
                    CombatCamera.active = false;
                    PlayerStats.isInCombat = false;
                }
            }
            count = 1;
            cmbMenuActive = true;
        }
    }
    //Second move. Replenishes the player's pokemon's charge by 15, after which the wild pokemon attacks
    public virtual IEnumerator OpAttack2()
    {
        // Parks count and count2 at 5 and hides the fight UI before the first yield, for the same
        // reason as in OpAttack.
        cmbMenuActive = false;
        ftMenuActive = false;
        count2 = 5;
        count = 5;
        gos = GameObject.FindGameObjectWithTag("FightMenu");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow1");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow3");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk1");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk3");
        gos.renderer.enabled = false;
        yield return new WaitForSeconds(2);
        //When the player has Jet as their pokemon
        if ((PlayerStats.i == 0))
        {
            // This move deals no damage, so there is no knockout check and the counterattack
            // always follows.
            yield return new WaitForSeconds(1);
            // The Shell and squirt renderers are swapped for 2 s and then swapped back before the
            // energy is added.
            gos = GameObject.FindGameObjectWithTag("Shell");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("squirt");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("Shell");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("squirt");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            // Example: with curEnergy 90 and maxEnergy 100, 90 + 15 = 105 is cut back to 100.
            PlayerStats.curEnergy += 15;
            if ((PlayerStats.curEnergy > PlayerStats.maxEnergy))
            {
                PlayerStats.curEnergy = PlayerStats.maxEnergy;
            }
            yield return new WaitForSeconds(4);
            gos = GameObject.FindGameObjectWithTag("bulba2");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("bulba");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("bulba2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bulba");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            // Counterattack uses the same 15 + reputation / 2.5 formula as the other moves,
            // landing 15 s after the key press.
            PlayerStats.curHealth -= 15 + (Money.reputation / 2.5f);
            if ((PlayerStats.curHealth <= 0))
            {
                PlayerStats.curHealth = 0;
                Money.reputation -= 50;
                yield return new WaitForSeconds(5);
                count = 1;
                cmbMenuActive = true;
                bgMenuActive = false;
                ftMenuActive = false;
                MainCamera.active = true;
                CombatCamera.active = false;
                PlayerStats.isInCombat = false;
            }
        }
        //With the other starter pokemon Charmander
        if ((PlayerStats.i == 1))
        {
            // Same steps as the branch above, with the counterattack swapping the charm2 and charm
            // renderers.
            yield return new WaitForSeconds(1);
            gos = GameObject.FindGameObjectWithTag("Shell");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("squirt");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("Shell");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("squirt");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            PlayerStats.curEnergy += 15;
            if ((PlayerStats.curEnergy > PlayerStats.maxEnergy))
            {
                PlayerStats.curEnergy = PlayerStats.maxEnergy;
            }
            yield return new WaitForSeconds(4);
            gos = GameObject.FindGameObjectWithTag("charm2");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("charm");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("charm2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("charm");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            PlayerStats.curHealth -= 15 + (Money.reputation / 2.5f);
            if ((PlayerStats.curHealth <= 0))
            {
                PlayerStats.curHealth = 0;
                Money.reputation -= 50;
                yield return new WaitForSeconds(5);
                count = 1;
                cmbMenuActive = true;
                bgMenuActive = false;
                ftMenuActive = false;
                MainCamera.active = true;
                CombatCamera.active = false;
                PlayerStats.isInCombat = false;
            }
        }
        // These lines sit outside both branches, so the main menu returns on Fight however the
        // turn ended.
        count = 1;
        cmbMenuActive = true;
    }
    //Very strong attack, will most likely knock out the wild pokemon. Reduces player charge by 40
    //After the player uses it, the wild pokemon will reply with a standard attack
    public virtual IEnumerator OpAttack3()
    {
        // Same parking of count and count2 and hiding of the fight UI as the other moves, done
        // before the first yield.
        cmbMenuActive = false;
        ftMenuActive = false;
        count2 = 5;
        count = 5;
        gos = GameObject.FindGameObjectWithTag("FightMenu");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow1");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("ftArrow3");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk1");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk2");
        gos.renderer.enabled = false;
        gos = GameObject.FindGameObjectWithTag("atk3");
        gos.renderer.enabled = false;
        yield return new WaitForSeconds(2);
        if ((PlayerStats.i == 0))
        {
            // Takes 40 energy; Update starts this move only at 40 or more.
            PlayerStats.curEnergy -= 40;
            yield return new WaitForSeconds(1);
            gos = GameObject.FindGameObjectWithTag("Hydro");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("Hydro");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            // Example: with reputation 50 the opponent loses 40 + 50 / 5 = 50 health, twice the 25
            // of the first move at that reputation.
            PlayerStats.curHealth2 -= 40 + (Money.reputation / 5);
            // A knockout gives the same 50 reputation and 20 money as the first move.
            if ((PlayerStats.curHealth2 <= 0))
            {
                PlayerStats.curHealth2 = 0;
                Money.reputation += 50;
                Money.money += 20;
                yield return new WaitForSeconds(5);
                count = 1;
                cmbMenuActive = true;
                bgMenuActive = false;
                ftMenuActive = false;
                MainCamera.active = true;
                CombatCamera.active = false;
                PlayerStats.isInCombat = false;
            }
            else
            {
                yield return new WaitForSeconds(4);
                gos = GameObject.FindGameObjectWithTag("bulba2");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("bulba");
                gos.renderer.enabled = false;
                yield return new WaitForSeconds(2);
                gos = GameObject.FindGameObjectWithTag("bulba2");
                gos.renderer.enabled = false;
                gos = GameObject.FindGameObjectWithTag("bulba");
                gos.renderer.enabled = true;
                yield return new WaitForSeconds(2);
                // If the opponent survives, its counterattack is the standard 15 + reputation /
                // 2.5, not scaled to this move.
                PlayerStats.curHealth -= 15 + (Money.reputation / 2.5f);
                if ((PlayerStats.curHealth <= 0))
                {
                    PlayerStats.curHealth = 0;
                    Money.reputation -= 50;
                    yield return new WaitForSeconds(5);
                    count = 1;
                    cmbMenuActive = true;
                    bgMenuActive = false;
                    ftMenuActive = false;
                    MainCamera.active = true;
                    CombatCamera.active = false;
                    PlayerStats.isInCombat = false;
                }
            }
            // As in OpAttack, both outcomes end with the main menu active on Fight.
            count = 1;
            cmbMenuActive = true;
        }
        // Mirrors the branch above, with the counterattack swapping the charm2 and charm
        // renderers.
        if ((PlayerStats.i == 1))
        {
            PlayerStats.curEnergy -= 40;
            yield return new WaitForSeconds(1);
            gos = GameObject.FindGameObjectWithTag("Hydro");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("Hydro");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            PlayerStats.curHealth2 -= 40 + (Money.reputation / 5);
            if ((PlayerStats.curHealth2 <= 0))
            {
                PlayerStats.curHealth2 = 0;
                Money.reputation += 50;
                Money.money += 20;
                yield return new WaitForSeconds(5);
                count = 1;
                cmbMenuActive = true;
                bgMenuActive = false;
                ftMenuActive = false;
                MainCamera.active = true;
                CombatCamera.active = false;
                PlayerStats.isInCombat = false;
            }
            else
            {
                yield return new WaitForSeconds(4);
                gos = GameObject.FindGameObjectWithTag("charm2");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("charm");
                gos.renderer.enabled = false;
                yield return new WaitForSeconds(2);
                gos = GameObject.FindGameObjectWithTag("charm2");
                gos.renderer.enabled = false;
                gos = GameObject.FindGameObjectWithTag("charm");
                gos.renderer.enabled = true;
                yield return new WaitForSeconds(2);
                PlayerStats.curHealth -= 15 + (Money.reputation / 2.5f);
                if ((PlayerStats.curHealth <= 0))
                {
                    PlayerStats.curHealth = 0;
                    Money.reputation -= 50;
                    yield return new WaitForSeconds(5);
                    count = 1;
                    cmbMenuActive = true;
                    bgMenuActive = false;
                    ftMenuActive = false;
                    MainCamera.active = true;
                    CombatCamera.active = false;
                    PlayerStats.isInCombat = false;
                }
            }
            count = 1;
            cmbMenuActive = true;
        }
    }
    /// <summary>
    /// Uses one potion and closes the bag. After 5 s it heals 20, capped at maxHealth, then lets
    /// the opposing side counterattack as in the move coroutines. Update starts it only from the
    /// first bag row with p, under 100 health and with at least one potion.
    /// </summary>
    public virtual IEnumerator pot()
    {
        if (((PlayerStats.i == 0) && (Inventory.inventoryArray[0] >= 1)))
        {
            // The potion is taken before the first yield, so the count in inventoryArray drops in
            // the same frame the key is pressed.
            Inventory.inventoryArray[0] = Inventory.inventoryArray[0] - 1;
            bgMenuActive = false;
            // Parking count and count3 at 5 before yielding keeps space and p from opening a menu
            // or using a second potion while this runs.
            count = 5;
            cmbMenuActive = false;
            count3 = 5;
            gos = GameObject.FindGameObjectWithTag("BagMenu");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow1");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow3");
            gos.renderer.enabled = false;
            // Clearing the text empties the bag listing since the bag is being closed.
            invText.guiText.text = string.Empty;
            // These three waits add up to 1 + 2 + 2 = 5 s before the heal, with nothing shown in
            // between.
            yield return new WaitForSeconds(1);
            yield return new WaitForSeconds(2);
            yield return new WaitForSeconds(2);
            // Example: at 90 health with maxHealth 100, 90 + 20 = 110 is clamped to 100.
            PlayerStats.curHealth += 20;
            // The negated test is true when curHealth is above maxHealth.
            if ((!(PlayerStats.curHealth <= PlayerStats.maxHealth)))
            {
                PlayerStats.curHealth = PlayerStats.maxHealth;
            }
            // After the heal, the bulba2 and bulba renderers are swapped for 2 s as the
            // counterattack, starting 4 s later.
            yield return new WaitForSeconds(4);
            gos = GameObject.FindGameObjectWithTag("bulba2");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("bulba");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("bulba2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bulba");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            // The counterattack can still knock the player out right after healing; for example 35
            // damage at reputation 50 wipes out a 20-point heal.
            PlayerStats.curHealth -= 15 + (Money.reputation / 2.5f);
            if ((PlayerStats.curHealth <= 0))
            {
                PlayerStats.curHealth = 0;
                Money.reputation -= 50;
                yield return new WaitForSeconds(5);
                count = 1;
                cmbMenuActive = true;
                bgMenuActive = false;
                ftMenuActive = false;
                MainCamera.active = true;
                CombatCamera.active = false;
                PlayerStats.isInCombat = false;
            }
            // Both outcomes return the main menu on Fight.
            count = 1;
            cmbMenuActive = true;
        }
        // Same steps as the branch above, with the counterattack swapping the charm2 and charm
        // renderers.
        if (((PlayerStats.i == 1) && (Inventory.inventoryArray[0] >= 1)))
        {
            Inventory.inventoryArray[0] = Inventory.inventoryArray[0] - 1;
            bgMenuActive = false;
            count = 5;
            cmbMenuActive = false;
            count3 = 5;
            gos = GameObject.FindGameObjectWithTag("BagMenu");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow1");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("bgArrow3");
            gos.renderer.enabled = false;
            invText.guiText.text = string.Empty;
            yield return new WaitForSeconds(1);
            yield return new WaitForSeconds(2);
            yield return new WaitForSeconds(2);
            PlayerStats.curHealth += 20;
            if ((!(PlayerStats.curHealth <= PlayerStats.maxHealth)))
            {
                PlayerStats.curHealth = PlayerStats.maxHealth;
            }
            yield return new WaitForSeconds(4);
            gos = GameObject.FindGameObjectWithTag("charm2");
            gos.renderer.enabled = true;
            gos = GameObject.FindGameObjectWithTag("charm");
            gos.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            gos = GameObject.FindGameObjectWithTag("charm2");
            gos.renderer.enabled = false;
            gos = GameObject.FindGameObjectWithTag("charm");
            gos.renderer.enabled = true;
            yield return new WaitForSeconds(2);
            PlayerStats.curHealth -= 15 + (Money.reputation / 2.5f);
            if ((PlayerStats.curHealth <= 0))
            {
                PlayerStats.curHealth = 0;
                Money.reputation -= 50;
                yield return new WaitForSeconds(5);
                count = 1;
                cmbMenuActive = true;
                bgMenuActive = false;
                ftMenuActive = false;
                MainCamera.active = true;
                CombatCamera.active = false;
                PlayerStats.isInCombat = false;
            }
            count = 1;
            cmbMenuActive = true;
        }
    }
}
