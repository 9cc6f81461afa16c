/*
 * Grows a random path of floor tiles and rooms across a grid of occupied cells held by the
 * scr_gameStats component of the object named obj_gameController. Each floor's Start reads the
 * grid bounds, blocks the side facing its parent, and rolls whether to extend by one floor, by two
 * floors or by a room; the roll only sets a direction and a pending flag. Update waits until the
 * controller's timer reaches numberFloor/5, then buildFloor or buildRoom tests the grid, spawns
 * the prefab, marks the covered cells true and sets stop. A blocked spot clears that direction's
 * flag and rerolls, and once stop is true the component removes itself while the tile stays. Each
 * new floor gets fatherDirection and numberFloor + 1 before its own Start runs, which repeats the
 * cycle one generation further out.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every spawned obj_floor needs this component, because buildFloor calls
/// GetComponent&lt;scr_floor&gt;() on the new instance and writes its fields at once; without it
/// those writes fail with a null reference.
/// </summary>
public class scr_floor : MonoBehaviour
{
    /// <summary>
    /// Resolved by name in Start and again in the repeat path of Update. Every grid read and write,
    /// both bounds and the pacing timer come through its scr_gameStats component.
    /// </summary>
    private GameObject objGameController;

    /// <summary>
    /// Largest x and y indices this script will build on, read from accessibleWorldSizeX and
    /// accessibleWorldSizeY. The checks use &lt;=, so a tile may land exactly on these values; the
    /// low side is bounded by &gt;= 0.
    /// </summary>
    private int worldSizeX;
    private int worldSizeY;
    /// <summary>
    /// Direction of the pending build, set by the calculate methods and read by buildFloor and
    /// buildRoom: 0 is +y (up), 1 is +x (right), 2 is -y (down), 3 is -x (left).
    /// </summary>
    private int direction;

    /// <summary>
    /// Prefab spawned one cell away for a floor step; buildFloor writes scr_floor fields on it, so
    /// the chain continues from each copy.
    /// </summary>
    public GameObject obj_floor;
    /// <summary>
    /// Prefab spawned at the center of a 5 by 5 block for a room step, for example at (tpx, tpy +
    /// 3) when building up.
    /// </summary>
    public GameObject obj_room;

    /// <summary>
    /// Door for rooms built up or down, placed half a cell from this tile, such as (tpx, tpy - 0.5)
    /// for down; obj_doorV serves rooms to the left and right.
    /// </summary>
    public GameObject obj_doorH;
    public GameObject obj_doorV;

    bool generateExtraRoom;
    public int percentageDoorsInRoom;

    /// <summary>
    /// Band for keeping the parent's heading: a roll r in 0..99 keeps it when r &lt;= this value,
    /// so 50 gives 51 of 100 outcomes and 100 keeps it on every roll. The rest is split by integer
    /// halving between a left and a right turn.
    /// </summary>
    [Range(1,100)]
    public int probabilityToBuildInTheSameDirection;
    /// <summary>
    /// Direction the parent stepped to place this tile, written by the parent right after
    /// Instantiate. It is the tile's forward heading, and the opposite side, toward the parent, is
    /// blocked in Start. A tile nobody set keeps the default 0, so it treats up as forward and down
    /// as blocked.
    /// </summary>
    [HideInInspector]
    public int fatherDirection;

    /// <summary>
    /// A roll r in 0..99 builds one floor when r &lt;= this value, sets up two floors when r &lt;=
    /// this plus probabilityToBuildTwoFloors, and picks a room for any roll above that sum.
    /// </summary>
    [Header ("100% in total")]
    [Range(0,100)]
    public int probabilityToBuildOneFloor;
    [Range(0, 100)]
    public int probabilityToBuildTwoFloors;
    [Range(0, 100)]
    public int probabilityToBuildARoom;

    /// <summary>
    /// Set when the roll picks two floors. After the first buildFloor, Update uses it to put this
    /// tile back into its starting state and roll once more, then clears it.
    /// </summary>
    private bool repeat;

    /// <summary>
    /// Flags for floor steps, one per side. Start blocks only the side facing the parent, and
    /// buildFloor clears a flag when that neighbour is out of bounds or already occupied; once all
    /// four are false, Update sets stop.
    /// </summary>
    [HideInInspector]
    public bool avaliableDirL;
    [HideInInspector]
    public bool avaliableDirU;
    [HideInInspector]
    public bool avaliableDirR;
    [HideInInspector]
    public bool avaliableDirD;
    /// <summary>
    /// Room attempts keep their own flags, copied from the floor flags in Start and cleared by
    /// buildRoom when the 5 by 5 block does not fit, so a room failing on one side does not stop a
    /// floor from going there.
    /// </summary>
    [HideInInspector]
    public bool avaliableDirRoomL;
    [HideInInspector]
    public bool avaliableDirRoomU;
    [HideInInspector]
    public bool avaliableDirRoomR;
    [HideInInspector]
    public bool avaliableDirRoomD;

    /// <summary>
    /// Set once this tile has placed its floor or room, or has no floor side left. Every build and
    /// calculate method returns at once while it is true, and Update then removes this component.
    /// </summary>
    public bool stop;
    /// <summary>
    /// Generation count along the chain, set by the parent to its own value plus one. It names the
    /// spawned tile and delays building through numberFloor/5 in Update.
    /// </summary>
    [HideInInspector]
    public int numberFloor;

    /// <summary>
    /// Copy of the controller's timer, refreshed at the start of each Update.
    /// </summary>
    private float timer;
    /// <summary>
    /// Pending actions, set by the calculate methods and acted on in the next Update whose timer
    /// gate passes. buildRoomVar is never cleared in this class, so once set, buildRoom is called
    /// on every gated Update until stop.
    /// </summary>
    private bool buildFloorVar;
    private bool buildRoomVar;

    /// <summary>
    /// This tile's position rounded to grid indices, used for every worldArray access; set in Start
    /// and again in the repeat path.
    /// </summary>
    int tpx;
    int tpy;

    /// <summary>
    /// Runs after the parent has written fatherDirection and numberFloor, because Unity calls Start
    /// later than Instantiate returns; code reading these fields in Awake would still see the
    /// defaults.
    /// </summary>
    void Start()
    {

            // GameObject.Find searches by name; if no such object exists it returns null and the
            // GetComponent call on the next line throws.
            objGameController = GameObject.Find("obj_gameController");
            worldSizeX = objGameController.GetComponent<scr_gameStats>().accessibleWorldSizeX;
			worldSizeY = objGameController.GetComponent<scr_gameStats>().accessibleWorldSizeY;
            buildFloorVar = false;
            repeat = false;
            stop = false;
            generateExtraRoom = false;

        // Block only the side facing the parent: heading 0 (up) means the parent sits below, so D
        // is closed; heading 1 closes L, 2 closes U and 3 closes R.
        if (fatherDirection == 0) { avaliableDirD = false; }
        else { avaliableDirD = true; }
        if (fatherDirection == 1) { avaliableDirL = false; }
        else { avaliableDirL = true; }
        if (fatherDirection == 2) { avaliableDirU = false; }
        else { avaliableDirU = true; }
        if (fatherDirection == 3) { avaliableDirR = false; }
        else { avaliableDirR = true; }
        // Room attempts start from the same open sides and are then closed on their own.
        avaliableDirRoomL = avaliableDirL;
        avaliableDirRoomU = avaliableDirU;
        avaliableDirRoomR = avaliableDirR;
        avaliableDirRoomD = avaliableDirD;


        // Rounding absorbs float drift in the spawned position; a tile at (3.0001, 6.9999) indexes
        // cell (3, 7).
        tpx = Mathf.RoundToInt(transform.position.x);
        tpy = Mathf.RoundToInt(transform.position.y);

        // Only chooses an action and sets a pending flag; nothing is built until Update passes the
        // timer gate.
        calculateWhatToDo();

    }

    /// <summary>
    /// Splits a roll r from Random.Range(0, 100), which gives 0..99, into three bands. With one
    /// floor at 40 and two floors at 30, r 0..40 (41 outcomes) builds one floor, 41..70 (30) sets
    /// repeat and builds a floor, and 71..99 (29) picks a room direction. It does nothing once stop
    /// is set.
    /// </summary>
    void calculateWhatToDo()
    {
        if (!stop)
        {
            int decition = Random.Range(0, 100);
            if (decition <= probabilityToBuildOneFloor)
            {
                calculateBuildFloorDirection();
            }
            else if(decition>probabilityToBuildOneFloor && decition <= probabilityToBuildOneFloor + probabilityToBuildTwoFloors)
            {
                // repeat makes Update roll again from this same tile after the first floor is
                // placed, so a second branch can grow from it.
                repeat = true;
                calculateBuildFloorDirection();
                

                
            }
            else if(decition> probabilityToBuildOneFloor + probabilityToBuildTwoFloors && decition<=99)
            {
                // A room is taken for every roll above the two floor bands; if those two values
                // add up to 99 or more, this branch is never reached.
                calculateBuildRoomDirection();
               
            }
        }
       
        
        
    }

    /// <summary>
    /// Chooses the next floor heading relative to fatherDirection. With
    /// probabilityToBuildInTheSameDirection at 50, the split point is 50 + (100 - 50) / 2 = 75: r
    /// 0..50 keeps the heading, 51..75 turns left, and 76..99 turns right. Only the two turns read
    /// the floor flags. A blocked turn rerolls by recursion, which ends once a roll lands in the
    /// keep-heading band, since that band sets direction without reading a flag and leaves the grid
    /// test to buildFloor.
    /// </summary>
    void calculateBuildFloorDirection()
    {
        if (!stop)
        {
            // Random.Range with ints excludes the upper bound, so r is 0..99 and every roll falls
            // into one of the three bands below.
            int decition = Random.Range(0, 100);
            if (decition <= probabilityToBuildInTheSameDirection)
            {
                // Keeping the heading sets direction without reading any flag; if that cell is
                // taken, buildFloor clears its flag and the next roll may pick a turn instead.
                direction = fatherDirection;
                buildFloorVar = true;
            }
            else if (decition > probabilityToBuildInTheSameDirection && decition <= probabilityToBuildInTheSameDirection + (100 - probabilityToBuildInTheSameDirection) / 2)
            {
                // Left turn, counterclockwise: up goes to left (3), right to up (0), down to right
                // (1), left to down (2). The four ifs are not chained, but fatherDirection never
                // changes here, so at most one of them matches, even after a recursive call
                // returns.
                if(fatherDirection == 0)
                {
                    if(avaliableDirL)
                    {
                        direction = 3;
                        buildFloorVar = true;
                    }
                    else
                    {
                        // A blocked turn rerolls the whole choice rather than falling back to the
                        // other turn.
                        calculateBuildFloorDirection();
                    }
                }

                 if (fatherDirection == 1)
                {
                    if (avaliableDirU)
                    {
                        direction = 0;
                        buildFloorVar = true;
                    }
                    else
                    {
                        calculateBuildFloorDirection();
                    }
                }

                 if (fatherDirection == 2)
                {
                    if (avaliableDirR)
                    {
                        direction = 1;
                        buildFloorVar = true;
                    }
                    else
                    {
                        calculateBuildFloorDirection();
                    }
                }

                 if (fatherDirection == 3)
                {
                    if (avaliableDirD)
                    {
                        direction = 2;
                        buildFloorVar = true;
                    }
                    else
                    {
                        calculateBuildFloorDirection();
                    }
                }

            }
            else if (decition <= 100 && decition > probabilityToBuildInTheSameDirection + (100 - probabilityToBuildInTheSameDirection) / 2)
            {

                // Right turn, clockwise: up goes to right (1), right to down (2), down to left
                // (3), left to up (0).
                if (fatherDirection == 0)
                {
                    if (avaliableDirR)
                    {
                        direction = 1;
                        buildFloorVar = true;
                    }
                    else
                    {
                        calculateBuildFloorDirection();
                    }
                }

                if (fatherDirection == 1)
                {
                    if (avaliableDirD)
                    {
                        direction = 2;
                        buildFloorVar = true;
                    }
                    else
                    {
                        calculateBuildFloorDirection();
                    }
                }

                if (fatherDirection == 2)
                {
                    if (avaliableDirL)
                    {
                        direction = 3;
                        buildFloorVar = true;
                    }
                    else
                    {
                        calculateBuildFloorDirection();
                    }
                }

                if (fatherDirection == 3)
                {
                    if (avaliableDirU)
                    {
                        direction = 0;
                        buildFloorVar = true;
                    }
                    else
                    {
                        calculateBuildFloorDirection();
                    }
                }
            }
            else
            {
                Debug.Log("Something wrong here");
            }
        }
    }

    /// <summary>
    /// Carries out the pending floor step: the neighbour in direction must lie in bounds and be
    /// false in worldArray, and then obj_floor is spawned there and the cell marked. On failure it
    /// clears that side's flag and chooses again at once, which leaves buildFloorVar set, so the
    /// next gated Update tries the new direction.
    /// </summary>
    void buildFloor()
    {
        if (!stop)
        {
            switch (direction)
            {
                case 0:

                    // Up step: cell (tpx, tpy + 1) must be at most worldSizeY and free. The &&
                    // short-circuits, so the array is not read when the bound fails.
                    if (tpy + 1 <= worldSizeY && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 1])
                    {
                        // The child is named after its generation; a parent with numberFloor 4
                        // spawns "obj_floor 5".
                        GameObject tempFloor = (GameObject)Instantiate(obj_floor, new Vector3(tpx, tpy + 1, 0), Quaternion.identity);
                        tempFloor.name = "obj_floor " + (numberFloor + 1);
                        // These fields are written before the child's Start runs, so the child
                        // takes this heading as its forward and blocks the side facing this tile.
                        tempFloor.GetComponent<scr_floor>().fatherDirection = 0;
                        tempFloor.GetComponent<scr_floor>().numberFloor = numberFloor + 1;
                        // Marking the cell in the same frame keeps any other tile from claiming it
                        // on a later check.
                        objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 1] = true;
                        // One floor per roll; Update removes this component on a later frame
                        // unless the repeat path first clears stop again.
                        stop = true;
                    }
                    else
                    {
                        // Clearing the flag stops later turns toward this side; if all four floor
                        // flags end up false, Update sets stop.
                        avaliableDirU = false;
                        calculateBuildFloorDirection();
                    }
                    break;

                case 1:

                    // Right step: the same test on (tpx + 1, tpy) against worldSizeX.
                    if (tpx + 1 <= worldSizeX && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy])
                    {
                        GameObject tempFloor = (GameObject)Instantiate(obj_floor, new Vector3(tpx + 1, tpy, 0), Quaternion.identity);
                        tempFloor.name = "obj_floor " + (numberFloor + 1);
                        tempFloor.GetComponent<scr_floor>().fatherDirection = 1;
                        tempFloor.GetComponent<scr_floor>().numberFloor = numberFloor + 1;
                        objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy] = true;
                        stop = true;
                    }
                    else
                    {
                        avaliableDirR = false;
                        calculateBuildFloorDirection();
                    }
                    break;

                case 2:

                    // Down step: the low bound is 0, so a tile at tpy 0 cannot step down.
                    if (tpy - 1 >= 0 && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 1])
                    {
                        GameObject tempFloor = (GameObject)Instantiate(obj_floor, new Vector3(tpx, tpy - 1, 0), Quaternion.identity);
                        tempFloor.name = "obj_floor " + (numberFloor + 1);
                        tempFloor.GetComponent<scr_floor>().fatherDirection = 2;
                        tempFloor.GetComponent<scr_floor>().numberFloor = numberFloor + 1;
                        objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 1] = true;
                        stop = true;
                    }
                    else
                    {
                        avaliableDirD = false;
                        calculateBuildFloorDirection();
                    }
                    break;

                case 3:

                    // Left step: mirrors the right step with tpx - 1 >= 0.
                    if (tpx - 1 >= 0 && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy])
                    {
                        GameObject tempFloor = (GameObject)Instantiate(obj_floor, new Vector3(tpx - 1, tpy, 0), Quaternion.identity);
                        tempFloor.name = "obj_floor " + (numberFloor + 1);
                        tempFloor.GetComponent<scr_floor>().fatherDirection = 3;
                        tempFloor.GetComponent<scr_floor>().numberFloor = numberFloor + 1;
                        objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy] = true;
                        stop = true;
                    }
                    else
                    {
                        avaliableDirL = false;
                        calculateBuildFloorDirection();
                    }
                    break;

                default:

                    Debug.Log("Something is wrong here");
                    break;
            }
        }
        
    }


    /// <summary>
    /// Uses the same three bands and the same turn mapping as calculateBuildFloorDirection, but
    /// reads the room flags and sets buildRoomVar, so floor and room failures are tracked apart.
    /// </summary>
    void calculateBuildRoomDirection()
    {
        if (!stop) {

            int decition = Random.Range(0, 100);
            if (decition <= probabilityToBuildInTheSameDirection)
            {
                direction = fatherDirection;
                buildRoomVar = true;
            }
            else if (decition > probabilityToBuildInTheSameDirection && decition <= probabilityToBuildInTheSameDirection + (100 - probabilityToBuildInTheSameDirection) / 2)
            {
                // Left turn: up to left, right to up, down to right, left to down; a closed room
                // side rerolls.
                if (fatherDirection == 0)
                {
                    if (avaliableDirRoomL)
                    {
                        direction = 3;
                        buildRoomVar = true;
                    }
                    else
                    {
                        calculateBuildRoomDirection();
                    }
                }

                if (fatherDirection == 1)
                {
                    if (avaliableDirRoomU)
                    {
                        direction = 0;
                        buildRoomVar = true;
                    }
                    else
                    {
                        calculateBuildRoomDirection();
                    }
                }

                if (fatherDirection == 2)
                {
                    if (avaliableDirRoomR)
                    {
                        direction = 1;
                        buildRoomVar = true;
                    }
                    else
                    {
                        calculateBuildRoomDirection();
                    }
                }

                if (fatherDirection == 3)
                {
                    if (avaliableDirRoomD)
                    {
                        direction = 2;
                        buildRoomVar = true;
                    }
                    else
                    {
                        calculateBuildRoomDirection();
                    }
                }
            }
            else if (decition <= 100 && decition > probabilityToBuildInTheSameDirection + (100 - probabilityToBuildInTheSameDirection) / 2)
            {

                // Right turn: up to right, right to down, down to left, left to up; a closed room
                // side rerolls.
                if (fatherDirection == 0)
                {
                    if (avaliableDirRoomR)
                    {
                        direction = 1;
                        buildRoomVar = true;
                    }
                    else
                    {
                        calculateBuildRoomDirection();
                    }
                }

                if (fatherDirection == 1)
                {
                    if (avaliableDirRoomD)
                    {
                        direction = 2;
                        buildRoomVar = true;
                    }
                    else
                    {
                        calculateBuildRoomDirection();
                    }
                }

                if (fatherDirection == 2)
                {
                    if (avaliableDirRoomL)
                    {
                        direction = 3;
                        buildRoomVar = true;
                    }
                    else
                    {
                        calculateBuildRoomDirection();
                    }
                }

                if (fatherDirection == 3)
                {
                    if (avaliableDirRoomU)
                    {
                        direction = 0;
                        buildRoomVar = true;
                    }
                    else
                    {
                        calculateBuildRoomDirection();
                    }
                }
            }
            else
            {
                Debug.Log("Something wrong here");
            }

        }
    }

    /// <summary>
    /// Places a 5 by 5 room on the side given by direction, with its near edge one cell from this
    /// tile and its middle row or column lined up with it. All 25 cells must be false in
    /// worldArray. On success it spawns the room at the block's center and a door half a cell from
    /// this tile, marks all 25 cells and sets stop. This method writes no fatherDirection or
    /// numberFloor to what it spawns.
    /// </summary>
    void buildRoom()
    {
        if (!stop)
        {
            switch (direction)
            {
                case 0: //construye de un lado



                    // Up: the bounds for x tpx - 2..tpx + 2 and y up to tpy + 5 are tested first,
                    // so the 25 array reads that follow stay within these limits. A tile at (10,
                    // 4) needs x 8..12 and y 5..9 free.
                    if (tpx + 2 <= worldSizeX && tpx - 2 >= 0 && tpy +5 <= worldSizeY)
                    {
                        // One && chain, so the test stops at the first occupied cell; each term
                        // looks up scr_gameStats again.
                        if (!objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 1]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 3]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 3]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 3]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 3]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 3]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 4]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 4]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 4]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 4]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 4]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 5]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 5]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 5]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 5]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 5]

                        )
                        {
                            // The room's center is the third row of the block, (tpx, tpy + 3); the
                            // horizontal door sits on the edge between this tile and the block's
                            // first row.
                            Instantiate(obj_room, new Vector3(tpx, tpy + 3, 0), Quaternion.identity);
                            Instantiate(obj_doorH, new Vector3(tpx, tpy + 0.5f, 0), Quaternion.identity);
                            // Marks the same 25 cells just tested, row by row, so later rooms and
                            // floors cannot overlap this one.
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 1] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 3] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 3] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 3] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 3] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 3] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 4] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 4] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 4] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 4] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 4] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy + 5] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 5] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 5] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 5] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 5] = true;
                            stop = true;
                        }
                        else
                        {
                            // Both an occupied cell and a failed bound close the up room side and
                            // reroll the room direction.
                            avaliableDirRoomU = false;
                            calculateBuildRoomDirection();
                        }
                    }
                    else
                    {
                        avaliableDirRoomU = false;
                        calculateBuildRoomDirection();
                    }

                    break;



                case 1:



                    // Right: the block is x tpx + 1..tpx + 5 and y tpy - 2..tpy + 2; a tile at
                    // (10, 4) needs x 11..15 and y 2..6 free.
                    if (tpx + 5 <= worldSizeX && tpy + 2 <= worldSizeY && tpy-2>=0)
                    {
                        if (!objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy + 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy + 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy + 2]

                        )
                        {
                            // The center is three cells to the right at (tpx + 3, tpy); the
                            // vertical door sits on the shared edge at tpx + 0.5.
                            Instantiate(obj_room, new Vector3(tpx + 3, tpy, 0), Quaternion.identity);
                            Instantiate(obj_doorV, new Vector3(tpx + 0.5f, tpy, 0), Quaternion.identity);
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy + 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy + 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 3, tpy + 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 4, tpy + 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 5, tpy + 2] = true;
                            stop = true;
                        }
                        else
                        {
                            avaliableDirRoomR = false;
                            calculateBuildRoomDirection();
                        }
                    }
                    else
                    {
                        avaliableDirRoomR = false;
                        calculateBuildRoomDirection();
                    }
                    break;



                case 2:



                    // Down: the block is y tpy - 5..tpy - 1 and x tpx - 2..tpx + 2; the bound tpy
                    // - 5 >= 0 means a tile with tpy below 5 can never place a room downward.
                    if (tpx + 2 <= worldSizeX && tpx - 2 >= 0 && tpy - 5 >= 0)
                    {
                        if (!objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 1]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 3]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 3]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 3]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 3]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 3]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 4]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 4]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 4]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 4]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 4]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 5]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 5]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 5]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 5]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 5]

                        )
                        {
                            // The center is three rows below at (tpx, tpy - 3), and the door sits
                            // on the shared edge at tpy - 0.5.
                            Instantiate(obj_room, new Vector3(tpx, tpy - 3, 0), Quaternion.identity);
                            Instantiate(obj_doorH, new Vector3(tpx, tpy - 0.5f, 0), Quaternion.identity);
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 1] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 3] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 3] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 3] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 3] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 3] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 4] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 4] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 4] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 4] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 4] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx, tpy - 5] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 1, tpy - 5] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx + 2, tpy - 5] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 5] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 5] = true;
                            stop = true;
                        }
                        else
                        {
                            // An occupied block closes the down room side and rerolls.
                            avaliableDirRoomD = false;
                            calculateBuildRoomDirection();
                        }
                    }
                    else
                    {
                        
                        avaliableDirRoomD = false;
                        calculateBuildRoomDirection();
                    }
                    break;



                case 3:



                    // Left: the block is x tpx - 5..tpx - 1 and y tpy - 2..tpy + 2, mirroring the
                    // right case.
                    if (tpx - 5 >= 0 && tpy+2<=worldSizeY && tpy - 2>=0)
                    {
                        if (!objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy + 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy + 2]

                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy - 2]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy - 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy + 1]
                        && !objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy + 2]

                        )
                        {
                            // The center is at (tpx - 3, tpy), and the vertical door sits at tpx -
                            // 0.5.
                            Instantiate(obj_room, new Vector3(tpx - 3, tpy, 0), Quaternion.identity);
                            Instantiate(obj_doorV, new Vector3(tpx - 0.5f, tpy, 0), Quaternion.identity);
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 1, tpy + 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 2, tpy + 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 3, tpy + 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 4, tpy + 2] = true;

                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy - 2] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy - 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy + 1] = true;
                            objGameController.GetComponent<scr_gameStats>().worldArray[tpx - 5, tpy + 2] = true;
                            stop = true;
                        }
                        else
                        {
                            // Closing the left room side leaves the left floor flag untouched, so
                            // a floor may still go that way.
                            avaliableDirRoomL = false;
                            calculateBuildRoomDirection();
                        }
                    }
                    else
                    {
                        avaliableDirRoomL = false;
                        calculateBuildRoomDirection();
                    }
                    break;

                default:
                    Debug.Log("Something is wrong here");
                    break;


            }
        }
       

        
    }
    // Update is called once per frame

    void Update()
    {
       // Each frame this reads the controller's timer and, once the gate passes, runs whichever
       // pending build flags are set. The last block then stops the tile when every floor side is
       // closed, or removes this component once stop is true.
       timer= objGameController.GetComponent<scr_gameStats>().timer;

        // Integer division paces growth by generation: numberFloor 0..4 may build as soon as timer
        // is at least 0, 5..9 wait for timer >= 1, and a tile with numberFloor 12 waits for 2.
        if (timer >= numberFloor/5)

        {
            


            if (buildFloorVar)
            {
                buildFloor();
                // Repeat path: puts this tile back into the state Start leaves it in, except for
                // the room flags, and rolls again. If the first floor was placed, the grid now
                // holds it, so a second step in that direction fails and closes that side.
                if (repeat)
                {
                    objGameController = GameObject.Find("obj_gameController");
                    worldSizeX = objGameController.GetComponent<scr_gameStats>().accessibleWorldSizeX;
                    worldSizeY = objGameController.GetComponent<scr_gameStats>().accessibleWorldSizeY;
                    buildFloorVar = false;
                    repeat = false;
                    // Clearing stop lets the new roll act even though buildFloor has just set it.
                    stop = false;
                    generateExtraRoom = false;

                    if (fatherDirection == 0) { avaliableDirD = false; }
                    else { avaliableDirD = true; }
                    if (fatherDirection == 1) { avaliableDirL = false; }
                    else { avaliableDirL = true; }
                    if (fatherDirection == 2) { avaliableDirU = false; }
                    else { avaliableDirU = true; }
                    if (fatherDirection == 3) { avaliableDirR = false; }
                    else { avaliableDirR = true; }


                    tpx = Mathf.RoundToInt(transform.position.x);
                    tpy = Mathf.RoundToInt(transform.position.y);

                    // This call may set repeat again for a two-floor roll, and the next line
                    // clears it, so calculateWhatToDo runs at most twice per tile.
                    calculateWhatToDo();
                    repeat = false;

                }
                
            }

            // Runs on every gated Update while buildRoomVar stays set; after a success, stop turns
            // the call into a no-op.
            if (buildRoomVar)
            {
                buildRoom();
            }

            if (generateExtraRoom)
            {

            }
        }

        // Checked on every frame, whether or not the timer gate passed.
        if (!stop)
        {
            // With no floor side left the tile gives up; the component is removed on the next
            // frame through the else branch.
            if (!avaliableDirU && !avaliableDirR && !avaliableDirD && !avaliableDirL)
            {
                stop = true;
            }
            // Once every room side has failed, fall back to a floor step: this sets direction and
            // buildFloorVar so that a gated Update tries a floor next. It reads the room flags
            // only as the trigger, so it can fire on each frame until stop.
            if (!avaliableDirRoomU && !avaliableDirRoomR && !avaliableDirRoomD && !avaliableDirRoomL)
            {
                calculateBuildFloorDirection();
            }
        }
        else
        {
            // Removes only this script, found by its type name; the tile GameObject stays in the
            // scene. Destroy takes effect after the current Update, and no further build runs from
            // this tile.
            Destroy(this.gameObject.GetComponent("scr_floor"));
        }



    }





    }
