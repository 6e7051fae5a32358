/*
 * Spawns the AI rival cars for the current level when the scene starts. Start reads the level
 * number from GUIManager.lvl_num and, for levels 1 to 15, switches on one to five cars from the
 * Oppent pool. It moves each car onto its own start point under oppent_pos, copies that point's
 * rotation and gives the car's RCC_AICarController a random maximumSpeed. Apart from level 1's
 * single draw, cars are chosen through RandomFreeCar, which relies on every car already placed
 * being active so that no car is picked twice in a level. Awake publishes the component through
 * the static Instance, and any other level number places no rivals.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All of this component's work happens once, in Start, driven by the level number; Startnew and
/// Update have empty bodies.
/// </summary>
public class SpeedcontrolScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and never cleared. If more than one of these components awakens, each
    /// assignment overwrites the last, so Instance returns whichever one awoke last.
    /// </summary>
    private static SpeedcontrolScript instance;
    public GameObject[] Players;
    /// <summary>
    /// Pool of rival cars, addressed by child index. Level 1 may pick any index from 0 to 9 and
    /// RandomFreeCar picks from 1 to 9, so the pool needs at least ten children, each carrying an
    /// RCC_AICarController on the child itself. GetChild throws for an index past the last child,
    /// and a missing controller makes the maximumSpeed assignment fail.
    /// </summary>
    public GameObject Oppent;
    /// <summary>
    /// Parent of the start points. Each level reads its own run of children by index, from 0 for
    /// level 1 up to 52 for level 15, so all levels together need at least 53 children. Only the
    /// world position and rotation of each point are read.
    /// </summary>
    public GameObject oppent_pos;
    /// <summary>
    /// Pool index of the most recently placed rival. Because every placement overwrites it, after
    /// Start it holds the last car of the level, such as the fifth one in levels 11 to 15, not the
    /// first.
    /// </summary>
    public int random_var;
    /// <summary>
    /// Top speed drawn for the rival being placed, overwritten for each one. It is an int, so every
    /// maximumSpeed set here is a whole number.
    /// </summary>
    private int speed;

    /// <summary>
    /// Read-only access for other scripts. It is null until Awake has run on the component.
    /// </summary>
    public static SpeedcontrolScript Instance { get { return instance; } }

    /// <summary>
    /// Unity runs Awake on a scene's objects before any of their Start methods, so Instance is
    /// already set when other components start.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// Runs once before the first frame. The chain of level checks decides how many rivals to
    /// place: one in level 1, two in level 2, three in levels 3 to 5, four in levels 6 to 10 and
    /// five in levels 11 to 15. It also decides which start points they use. A level number outside
    /// 1 to 15 matches no branch.
    /// </summary>
    void Start()
    {
        // GUIManager.lvl_num is read only here, so changing it after Start has no effect on the
        // rivals already placed. Level 1 places its single rival at start point 0.
        if (GUIManager.lvl_num == 1)
        {
            // Unity's integer Random.Range excludes the upper bound, so this yields 0 to 9. Every
            // other level uses RandomFreeCar, which yields 1 to 9, so pool child 0 can appear only
            // in level 1.
            random_var = Random.Range(0, 10);
            // Top speed 80 to 99 inclusive; a draw of 95 sets maximumSpeed to 95.
            speed = Random.Range(80, 100);
            // Level 1's index comes straight from Random.Range, not from RandomFreeCar, so no
            // active check is made. With a single rival, no car has been placed before it. Every
            // placement below follows the same order: switch the car on, move it, turn it, then
            // set its speed. Each step looks the car up again by the same random_var index.
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            // transform.position is world space, so the car lands exactly on the start point
            // however that point's parents are arranged.
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(0).transform.position;
            // Copying the rotation makes the car face the way the start point faces. Without it
            // the car would keep whatever rotation it had in the pool.
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(0).transform.rotation;
            // GetComponent searches only the pool child's own GameObject, so the controller must
            // sit on that object rather than on one of its children.
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
            
            
        }
        else if (GUIManager.lvl_num == 2)
        {
            // Level 2 has two rivals at start points 1 and 2. Each pick skips cars already
            // active, so every rival of a level is a different car.
            random_var = RandomFreeCar();
            // The first level-2 rival gets 50 to 79 and the second gets 60 to 99. The ranges
            // overlap from 60 to 79, so the second rival may still end up slower, for example 72
            // against 65.
            speed = Random.Range(50, 80);
            // Switching this car on before the next RandomFreeCar call is what lets that call skip
            // it. If activation came after the next pick, the same car could be chosen for both
            // start points, and the second placement would move it away from the first.
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            // Start point 1 is the first of level 2's two points; index 0 is read only by level 1.
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(1).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(1).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            // The second rival goes to start point 2, and its draw now excludes the car activated
            // just above.
            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(2).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(2).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 3)
        {
            // Level 3 places three rivals at start points 3, 4 and 5, each with a top speed of 60
            // to 99.
            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(3).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(3).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            // If the pool starts with every car switched off, one of the nine cars from 1 to 9 is
            // active by this second pick. Each draw then has an 8 in 9 chance of landing on a free
            // car straight away, and the loop in RandomFreeCar draws again otherwise.
            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(4).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(4).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            // For the third pick two cars are taken, so 7 of the 9 indices are free, a chance of
            // about 78 percent per draw.
            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(5).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(5).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 4)
        {
            // Level 4 places three rivals at start points 6, 7 and 8, with the same 60 to 99 range
            // as level 3; only the positions differ.
            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(6).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(6).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(7).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(7).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(8).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(8).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 5)
        {
            // Level 5 places three rivals at start points 9, 10 and 11, again each with a top
            // speed of 60 to 99.
            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(9).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(9).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(10).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(10).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(60, 100);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(11).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(11).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 6)
        {
            // Level 6 is the first with four rivals and raises every range to 70 to 109; its
            // rivals stand at start points 12 to 15. To change a level's rival count, add or
            // remove a whole placement block and give it a start-point index that no other level
            // reads. RandomFreeCar draws from only nine cars, so a level can hold at most nine
            // rivals.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(12).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(12).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(13).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(13).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(14).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(14).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(15).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(15).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }

        else if (GUIManager.lvl_num == 7)
        {
            

            // Level 7 reads start points 12 to 15 just as level 6 does, with the same four rivals
            // and the same 70 to 109 range, so both levels place rivals at the same points. The
            // runs for later levels continue at 16.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(12).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(12).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(13).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(13).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(14).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(14).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(15).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(15).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 8)
        {
            // Level 8 places four rivals at start points 16 to 19, each with a top speed of 70 to
            // 109.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(16).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(16).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(17).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(17).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            // With two cars already active, 7 of the 9 indices are free for this third pick.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(18).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(18).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(19).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(19).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }


        else if (GUIManager.lvl_num == 9)
        {
            // Level 9 places four rivals at start points 20 to 23.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(20).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(20).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(21).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(21).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(22).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(22).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            // For this fourth pick three cars are taken, leaving 6 free indices, so a free car
            // comes up on two draws out of three.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(23).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(23).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 10)
        {
            // Level 10 places four rivals at start points 24 to 27 and is the last level with
            // four.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(24).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(24).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(25).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(25).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(26).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(26).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(27).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(27).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 11)
        {
            // Levels 11 to 15 place five rivals each, using five consecutive start points per
            // level: 28 to 32 for level 11.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(28).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(28).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(29).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(29).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            // Only this third level-11 rival draws from 80 to 119, so it can reach a top speed of
            // up to 119. The other four rivals of the level stay at 70 to 109.
            speed = Random.Range(80, 120);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(30).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(30).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            // The fourth level-11 pick happens with three cars active, so the controller speeds
            // set so far belong to three different pool children.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(31).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(31).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(32).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(32).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 12)
        {
            // Level 12 places five rivals at start points 33 to 37, all at 70 to 109.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(33).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(33).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(34).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(34).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(35).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(35).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(36).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(36).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            // The fifth pick of a five-rival level runs with four of the nine cars active, so 5
            // indices are free. That is about a 56 percent chance per draw, or 1.8 draws on
            // average.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(37).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(37).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 13)
        {
            // Level 13 places five rivals at start points 38 to 42.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(38).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(38).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(39).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(39).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(40).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(40).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(41).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(41).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(42).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(42).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 14)
        {
            // Level 14 places five rivals at start points 43 to 47.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(43).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(43).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(44).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(44).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(45).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(45).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(46).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(46).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(47).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(47).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }
        else if (GUIManager.lvl_num == 15)
        {
            // Level 15 places five rivals at start points 48 to 52. Index 52 is the highest start
            // point any level reads, which sets the 53-child minimum for oppent_pos.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(48).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(48).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(49).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(49).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(50).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(50).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(51).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(51).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;

            // After this last placement, five of the nine pool cars from 1 to 9 are active and
            // four stay off. random_var is left holding this car's index.
            random_var = RandomFreeCar();
            speed = Random.Range(70, 110);
            Oppent.transform.GetChild(random_var).transform.gameObject.SetActive(true);
            Oppent.transform.GetChild(random_var).transform.position = oppent_pos.transform.GetChild(52).transform.position;
            Oppent.transform.GetChild(random_var).transform.rotation = oppent_pos.transform.GetChild(52).transform.rotation;
            Oppent.transform.GetChild(random_var).GetComponent<RCC_AICarController>().maximumSpeed = speed;
        }





    }

    /// <summary>
    /// A pool index from 1 to 9 whose car is not active yet.
    /// </summary>
    int RandomFreeCar()
    {
        // Draws are independent, so an index that is already taken can come up again. The loop
        // ends only when an inactive car is drawn, and the expected number of draws is 9 divided
        // by the number of free cars: 9/9 = 1 with none active, 9/5 = 1.8 with four active.
        int pick = Random.Range(1, 10);
        // activeSelf reads the car's own active flag and ignores its parents. A car therefore
        // counts as taken once SetActive(true) has been called on it, even while Oppent itself is
        // inactive.
        while (Oppent.transform.GetChild(pick).gameObject.activeSelf)
        {
            pick = Random.Range(1, 10);
        }
        // This method changes nothing itself. The caller activates the returned car right away,
        // and that is how the next call learns the car is taken.
        return pick;
    }
    public void Startnew()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
