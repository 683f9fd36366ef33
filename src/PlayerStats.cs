/*
 * Moves a tile-based player one unit per step with W, A, S and D, refuses steps into tree
 * colliders, teleports at Mart and MartExit colliders, and counts steps on tall grass toward a
 * random encounter. Update starts each step, moves the player from startPoint to endPoint, and
 * launches calculateWalk, which reads the ground tag 0.3 s later to set speed and advance
 * walkcounter. When walkcounter reaches walkcounter2, CameraShake runs, then enterCombat swaps
 * cameras, picks a wild monster and fills the static health and energy fields that OnGUI draws as
 * bars. Static fields make this state shared across instances and readable by other scripts
 * without a reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class PlayerStats : MonoBehaviour
{
    /// <summary>
    /// Player-side stats, copied in enterCombat from AllMonsters[2] and drawn by OnGUI.
    /// </summary>
    [NonSerialized]
    public static float maxHealth;

    [NonSerialized]
    public static float curHealth;

    /// <summary>
    /// The wild monster's health, copied from AllMonsters[i] in enterCombat.
    /// </summary>
    [NonSerialized]
    public static float maxHealth2;

    [NonSerialized]
    public static float curHealth2;

    [NonSerialized]
    public static float maxEnergy;

    [NonSerialized]
    public static float curEnergy;

    /// <summary>
    /// Index of the wild monster drawn in enterCombat: 0 or 1, because Random.Range with ints
    /// excludes its upper bound.
    /// </summary>
    [NonSerialized]
    public static int i;

    public AudioClip battlesong;

    public AudioClip pallettown;

    /// <summary>
    /// Position of the object tagged character, refreshed every Update.
    /// </summary>
    [NonSerialized]
    public static float x;

    [NonSerialized]
    public static float y;

    [NonSerialized]
    public static float z;

    public GUIStyle style;

    public string Monstername;

    /// <summary>
    /// Scratch reference: Update and enterCombat each overwrite it with whatever tagged object they
    /// look up.
    /// </summary>
    public GameObject gos;

    public Vector3 startPoint;

    public Vector3 endPoint;

    public float speed;

    /// <summary>
    /// Progress of the current step, from 0 to just past 1, used as the Vector3.Lerp factor.
    /// </summary>
    public float increment;

    public bool isMoving;

    /// <summary>
    /// Set by a tree or MartExit hit, or by CameraShake, to stop the next step from starting;
    /// Update clears it at the end of each key branch.
    /// </summary>
    public bool disableMove;

    public RaycastHit hit;

    public RaycastHit hit2;

    public float distanceToGround;

    /// <summary>
    /// Needs at least three entries: indices 0 and 1 are the wild choices and index 2 is the
    /// player's monster.
    /// </summary>
    public Pokemon[] AllMonsters;

    /// <summary>
    /// walkcounter counts tall-grass steps; walkcounter2 is the random threshold, 5 to 14, that
    /// triggers an encounter.
    /// </summary>
    public int walkcounter;

    public int walkcounter2;

    [NonSerialized]
    public static bool isInCombat;

    [NonSerialized]
    public static string directionFacing;

    public GameObject MainCamera;

    public GameObject CombatCamera;

    public GameObject[] teleportLoc;

    /// <summary>
    /// The swing starts at 0.8 units and is multiplied by decreasePercentage after each full
    /// oscillation; with these defaults the tenth swing is 0.8 × 0.5^9 ≈ 0.0016.
    /// </summary>
    public float startingShakeDistance;

    public float decreasePercentage;

    public float shakeSpeed;

    public int numberOfShakes;

    public Camera cam;

    public PlayerStats()
    {
        distanceToGround = hit.distance;
        startingShakeDistance = 0.8f;
        decreasePercentage = 0.5f;
        shakeSpeed = 50f;
        numberOfShakes = 10;
    }

    public virtual void Start()
    {
        audio.PlayOneShot(pallettown);
        // Both points start at the current position so no step is under way.
        startPoint = transform.position;
        endPoint = transform.position;
        walkcounter2 = UnityEngine.Random.Range(5, 15);
        MainCamera.active = true;
        CombatCamera.active = false;
    }

    public virtual void Update()
    {
        gos = GameObject.FindGameObjectWithTag("character");
        x = gos.transform.position.x;
        y = gos.transform.position.y;
        z = gos.transform.position.z;
        AnimateSprite animateSprite = (AnimateSprite)gameObject.GetComponent(typeof(AnimateSprite));
        // While moving, each frame adds speed/100: at speed 4 that is 0.04, so a one-unit step
        // takes about 25 frames, and at 1.5 about 67 frames; once increment passes 1 the step
        // ends.
        if (!(increment > 1) && isMoving)
        {
            increment = increment + speed / 100;
        }
        else
        {
            isMoving = false;
        }
        if (isMoving)
        {
            // Lerp clamps factors above 1, so the final frame lands exactly on endPoint instead of
            // overshooting.
            transform.position = Vector3.Lerp(startPoint, endPoint, increment);
        }
        else
        {
            // One cell holds the sprite on a single frame of its current row while standing.
            animateSprite.totalCells = 1;
        }
        // Keys are read only outside combat and only when no step is moving, so steps never
        // overlap.
        if (!isInCombat)
        {
            if (Input.GetKey("w") && !isMoving)
            {
                animateSprite.rowNumber = 3;
                animateSprite.totalCells = 1;
                directionFacing = "north";
                // The one-unit ray matches the step length, so only an obstacle on the next tile
                // counts.
                if (Physics.Raycast(transform.position, Vector3.forward, out hit, 1f))
                {
                    Debug.Log("Hit");
                    if (hit.collider.gameObject.tag == "tree")
                    {
                        disableMove = true;
                        Debug.Log("Tree");
                    }
                    else if (hit.collider.gameObject.tag == "Mart")
                    {
                        Debug.Log("Mart");
                        // Moves the player to the first teleport marker, raised 0.2; disableMove
                        // stays false, so a north step then starts from the new spot.
                        transform.position = teleportLoc[0].transform.position;
                        Vector3 position = transform.position;
                        position.y += 0.2f;
                        transform.position = position;
                    }
                }
                if (!disableMove)
                {
                    // calculateWalk samples the ground 0.3 s after this step begins.
                    StartCoroutine_Auto(calculateWalk());
                    animateSprite.rowNumber = 3;
                    animateSprite.totalCells = 4;
                    increment = 0f;
                    isMoving = true;
                    startPoint = transform.position;
                    endPoint = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1f);
                }
                // Cleared here so a blocked press does not block later presses.
                disableMove = false;
            }
            else if (Input.GetKey("s") && !isMoving)
            {
                animateSprite.rowNumber = 4;
                animateSprite.totalCells = 1;
                directionFacing = "south";
                if (Physics.Raycast(transform.position, Vector3.back, out hit, 1f))
                {
                    Debug.Log("Hit");
                    if (hit.collider.gameObject.tag == "tree")
                    {
                        disableMove = true;
                        Debug.Log("Tree");
                    }
                    else if (hit.collider.gameObject.tag == "MartExit")
                    {
                        // Unlike the Mart entry, the exit also blocks the step, so the player
                        // stays on the teleport spot.
                        disableMove = true;
                        Debug.Log("MartExit");
                        transform.position = teleportLoc[1].transform.position;
                        Vector3 position = transform.position;
                        position.y += 0.2f;
                        transform.position = position;
                    }
                }
                if (!disableMove)
                {
                    StartCoroutine_Auto(calculateWalk());
                    animateSprite.rowNumber = 4;
                    animateSprite.totalCells = 4;
                    increment = 0f;
                    isMoving = true;
                    startPoint = transform.position;
                    endPoint = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1f);
                }
                disableMove = false;
            }
            else if (Input.GetKey("a") && !isMoving)
            {
                // Row numbers pick the sprite-sheet row: 3 for w, 4 for s, 1 for a, 2 for d.
                animateSprite.rowNumber = 1;
                animateSprite.totalCells = 1;
                directionFacing = "east";
                if (Physics.Raycast(transform.position, Vector3.left, out hit, 1f))
                {
                    Debug.Log("Hit");
                    if (hit.collider.gameObject.tag == "tree")
                    {
                        disableMove = true;
                        Debug.Log("Tree");
                    }
                }
                if (!disableMove)
                {
                    StartCoroutine_Auto(calculateWalk());
                    animateSprite.rowNumber = 1;
                    animateSprite.totalCells = 4;
                    increment = 0f;
                    isMoving = true;
                    startPoint = transform.position;
                    endPoint = new Vector3(transform.position.x - 1f, transform.position.y, transform.position.z);
                }
                disableMove = false;
            }
            else if (Input.GetKey("d") && !isMoving)
            {
                animateSprite.rowNumber = 2;
                animateSprite.totalCells = 1;
                directionFacing = "west";
                if (Physics.Raycast(transform.position, Vector3.right, out hit, 1f))
                {
                    Debug.Log("Hit");
                    if (hit.collider.gameObject.tag == "tree")
                    {
                        disableMove = true;
                        Debug.Log("Tree");
                    }
                }
                if (!disableMove)
                {
                    StartCoroutine_Auto(calculateWalk());
                    animateSprite.rowNumber = 2;
                    animateSprite.totalCells = 4;
                    increment = 0f;
                    isMoving = true;
                    startPoint = transform.position;
                    endPoint = new Vector3(transform.position.x + 1f, transform.position.y, transform.position.z);
                }
                disableMove = false;
            }
        }
    }

    public virtual IEnumerator calculateWalk()
    {
        yield return new WaitForSeconds(0.3f);
        // A 100-unit downward ray finds tall grass even far below; tall grass slows steps to speed
        // 1.5 and adds one to the encounter count.
        if (Physics.Raycast(transform.position, -Vector3.up, out hit2, 100f))
        {
            Debug.Log("Hitt");
            if (hit2.collider.gameObject.tag == "tallGrass")
            {
                speed = 1.5f;
                walkcounter = walkcounter + 1;
                Debug.Log("Tall Grass");
            }
        }
        // This one-unit ray only reaches grass directly underfoot and sets speed back to 4; both
        // checks write hit2, so the second overwrites the first.
        if (Physics.Raycast(transform.position, -Vector3.up, out hit2, 1f))
        {
            Debug.Log("Hitt");
            if (hit2.collider.gameObject.tag == "grass")
            {
                speed = 4f;
                Debug.Log("grass");
            }
        }
        // Example: with walkcounter2 = 7, the seventh tall-grass step resets the counter, draws a
        // new threshold, switches to battle music and starts the shake.
        if (walkcounter >= walkcounter2)
        {
            walkcounter2 = UnityEngine.Random.Range(5, 15);
            walkcounter = 0;
            Debug.Log("shake");
            audio.Stop();
            audio.PlayOneShot(battlesong);
            StartCoroutine_Auto(CameraShake());
        }
        yield break;
    }

    /// <summary>
    /// Switches to the combat camera and loads the stats OnGUI draws; in this code only CameraShake
    /// calls it, after the shake ends.
    /// </summary>
    public virtual void enterCombat()
    {
        MainCamera.active = false;
        CombatCamera.active = true;
        isInCombat = true;
        Debug.Log("You have enbtered Combat!");
        if (isInCombat)
        {
            i = UnityEngine.Random.Range(0, 2);
            // Monstername is the label OnGUI shows above the wild monster's bar.
            Monstername = AllMonsters[i].name;
            Debug.Log(i + Monstername);
            if (i == 0)
            {
                // Shows the model for the chosen monster and hides the other, so objects tagged
                // bulba and charm must both exist.
                gos = GameObject.FindGameObjectWithTag("bulba");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("charm");
                gos.renderer.enabled = false;
                // AllMonsters[2] supplies the player's side in both branches; only the wild side
                // depends on i.
                maxHealth = AllMonsters[2].baseHp;
                curHealth = AllMonsters[2].curHp;
                maxHealth2 = AllMonsters[i].baseHp;
                curHealth2 = AllMonsters[i].curHp;
                maxEnergy = AllMonsters[2].baseEg;
                curEnergy = AllMonsters[2].curEg;
            }
            else if (i == 1)
            {
                gos = GameObject.FindGameObjectWithTag("charm");
                gos.renderer.enabled = true;
                gos = GameObject.FindGameObjectWithTag("bulba");
                gos.renderer.enabled = false;
                maxHealth = AllMonsters[2].baseHp;
                curHealth = AllMonsters[2].curHp;
                maxHealth2 = AllMonsters[i].baseHp;
                curHealth2 = AllMonsters[i].curHp;
                maxEnergy = AllMonsters[2].baseEg;
                curEnergy = AllMonsters[2].curEg;
            }
        }
    }

    public virtual void OnGUI()
    {
        if (CombatCamera.active)
        {
            // Only the position is used later: x is offset by half the height 550 and y by half
            // the width 100, so at 1920×1080 x = 960 − 275 = 685 and y = 540 − 50 = 490.
            Rect rect = new Rect(100, 100, 100, 550);
            rect.x = Screen.width / 2 - rect.height / 2f;
            rect.y = Screen.height / 2 - rect.width / 2f;
            style.normal.textColor = Color.black;
            style.fontSize = 30;
            // Bar width is rect.y × cur/max, then scaled down: at y 490 and 30/60 HP, 490 / 2 /
            // 1.2 ≈ 204 pixels; at zero health max/cur is infinite and the width becomes 0.
            GUI.Box(new Rect(rect.x / 0.8f, rect.y / 0.95f, (rect.y / 1f) / (maxHealth / curHealth) / 1.2f, Screen.height / 35), curHealth + "/" + maxHealth + " HP");
            GUI.Box(new Rect(rect.x / 0.8f, rect.y / 0.88f, (rect.y / 1f) / (maxEnergy / curEnergy) / 1.5f, Screen.height / 45), curEnergy + "/" + maxEnergy + " EG");
            GUI.Label(new Rect(rect.x / 0.8f, rect.y / 1.03f, 100, 100), "SQUIRTLE", style);
            // The wild monster's bar sits higher, at y/2.2 ≈ 223 when y is 490, and its text has
            // no HP suffix.
            GUI.Box(new Rect(rect.x / 0.94f, rect.y / 2.2f, (rect.y / 1f) / (maxHealth2 / curHealth2) / 1.2f, Screen.height / 35), curHealth2 + "/" + maxHealth2);
            GUI.Label(new Rect(rect.x / 0.94f, rect.y / 2.7f, 100, 100), Monstername, style);
        }
    }

    /// <summary>
    /// Shakes the camera sideways in sine swings that shrink each cycle, then starts combat.
    /// </summary>
    public virtual IEnumerator CameraShake()
    {
        float hitTime = Time.time;
        float originalPosition = this.cam.transform.localPosition.x;
        int shake = this.numberOfShakes;
        float shakeDistance = this.startingShakeDistance;
        // The step under way ends on its tile before the shake stops it.
        this.transform.position = this.endPoint;
        while (shake != 0)
        {
            // Set again every frame so Update cannot start a step during the shake.
            this.isMoving = false;
            this.disableMove = true;
            // timer grows by 2π over one swing; at shakeSpeed 50 that takes about 0.126 s, so ten
            // swings last about 1.26 s.
            float timer = (Time.time - hitTime) * this.shakeSpeed;
            Vector3 shakenPosition = this.cam.transform.localPosition;
            shakenPosition.x = originalPosition + (Mathf.Sin(timer) * shakeDistance);
            this.cam.transform.localPosition = shakenPosition;
            // After each full swing the clock restarts, the amplitude halves (0.8, 0.4, 0.2 …) and
            // one shake is counted off.
            if (timer > Mathf.PI * 2f)
            {
                hitTime = Time.time;
                shakeDistance = shakeDistance * this.decreasePercentage;
                shake--;
            }
            yield return null;
        }
        // Only x was changed, so only x is restored before combat begins.
        Vector3 restoredPosition = this.cam.transform.localPosition;
        restoredPosition.x = originalPosition;
        this.cam.transform.localPosition = restoredPosition;
        this.enterCombat();
    }

    public virtual void Main()
    {
    }
}
/// <summary>
/// Serializable record for one monster, so AllMonsters can be filled in the Inspector; the code
/// reads only name, baseHp, curHp, baseEg and curEg.
/// </summary>
[Serializable]
public class Pokemon
{
    public string name;

    public Type type;

    public float baseHp;

    public float curHp;

    public float baseEg;

    public float curEg;

    public float baseAtk;

    public float curAtk;

    public float baseDef;

    public float curDef;

    public float speed;

    public Pokemon()
    {
    }
}

/// <summary>
/// Element category stored in each Pokemon's type field.
/// </summary>
[Serializable]
public enum Type
{
    grass = 0,
    psycic = 1,
    water = 2,
    fire = 3,
    electric = 4
}
