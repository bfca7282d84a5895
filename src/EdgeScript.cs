/*
 * Carries a player around the corners between axis-aligned planes. Each edge object checks on
 * every physics step whether the player, while held to one plane, has just crossed the edge's
 * position, and if so moves the player onto the neighbouring plane. The player's state lives in
 * PlayerScript: fixedAxis names the plane the player is held to and planarPos gives that plane's
 * coordinate. lastPos must lie on the other side of the edge for a crossing to count, and localRot
 * holds an angle in quarter turns. FixedUpdate measures the per-axis distance to the player, then
 * the edgeType letter picks one of 24 handlers, each holding the two opposite crossings of one
 * edge. A handler that fires rewrites fixedAxis and planarPos, sometimes turns localRot, and
 * teleports the player so that any overshoot past the edge carries on along the new plane.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Meant to sit on an invisible marker placed on the line where two planes meet; its transform
/// position is the reference point for every crossing test below.
/// </summary>
public class EdgeScript : MonoBehaviour {

    /// <summary>
    /// Chooses the handler in FixedUpdate. Only the single capital letters "A" to "X" match a case;
    /// any other value, null included, matches nothing, and this object then does nothing on any
    /// step.
    /// </summary>
    public string edgeType;
    /// <summary>
    /// Length of the edge along the axis that is not crossed. With the default 10, a crossing is
    /// accepted while the player is under 5 + edgeSizeEnvelope from the edge's centre along that
    /// axis, and anything beyond 4.9 is pulled back to 4.9.
    /// </summary>
    public float edgeSize = 10F;
    /// <summary>
    /// Extra reach beyond half of edgeSize within which a crossing still counts; with 1 and
    /// edgeSize 10 the acceptance window is a distance below 6.
    /// </summary>
    float edgeSizeEnvelope = 1;
    /// <summary>
    /// The absolute distances from this edge to the player along each world axis. They are
    /// recomputed at the top of every FixedUpdate before any handler reads them, and each handler
    /// reads only the one along its edge's length.
    /// </summary>
    float xDist;
    float yDist;
    float zDist;
    /// <summary>
    /// Cached once in Start. Every handler reads and writes fixedAxis, planarPos and localRot on
    /// it, so all edge objects that find the same Player object act on one shared state.
    /// </summary>
    PlayerScript playerScript;
    GameObject player;
    /// <summary>
    /// Scratch vector for the teleport target. Every transfer writes all three of its components
    /// before assigning it, so values from an earlier crossing never leak into a later one.
    /// </summary>
    Vector3 newPos;
    /// <summary>
    /// Either the clamped coordinate along the edge's length or 0, which means no clamp. It is
    /// reset at the start of each step so that a clamp from one crossing does not carry over to the
    /// next.
    /// </summary>
    float correction;

    // Use this for initialization
    void Start () {
        // The marker is hidden. The renderer on this object and on each direct child is switched
        // off, since a foreach over a Transform visits only immediate children. The transform
        // itself still drives the crossing tests.
        GetComponent<Renderer>().enabled = false;
        foreach (Transform child in transform) {
            child.gameObject.GetComponent<Renderer>().enabled = false;
        }
        // Looked up by name once. FixedUpdate dereferences both player and playerScript on every
        // step, so an active object named Player carrying a PlayerScript has to exist when Start
        // runs.
        player = GameObject.Find("Player");
        playerScript = (PlayerScript)player.GetComponent(typeof(PlayerScript));
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate () {
        // Clears any clamp from the previous step. A handler sets correction only when a clamp is
        // needed and then treats 0 as "keep the player's own coordinate".
        correction = 0;
        xDist = player.transform.position.x - transform.position.x;
        // Squaring and then taking the root gives the absolute difference. For example, player x
        // 1.5 and edge x 4 give -2.5, then 6.25, then 2.5.
        xDist = Mathf.Sqrt(xDist * xDist);
        yDist = player.transform.position.y - transform.position.y;
        yDist = Mathf.Sqrt(yDist * yDist);
        zDist = player.transform.position.z - transform.position.z;
        zDist = Mathf.Sqrt(zDist * zDist);

        // Runs after the distances are fresh. Handlers read xDist, yDist or zDist but never
        // recompute them, so a teleport inside a handler does not change the distances seen by the
        // second check in the same call.
        switch (edgeType) {
            case "A": 

                EdgeA();
                break;
            case "B": 
                
                EdgeB();
                break;
            case "C": 

                EdgeC();
                break;
            case "D": 
                
                EdgeD();
                break;
            case "E":

                EdgeE();
                break;
            case "F":

                EdgeF();
                break;
            case "G": 

                EdgeG();
                break;
            case "H": 
                
                EdgeH();
                break;
            case "I":

                EdgeI();
                break;
            case "J":

                EdgeJ();
                break;
            case "K": 

                EdgeK();
                break;
            case "L": 
                
                EdgeL();
                break;
            case "M":

                EdgeM();
                break;
            case "N":

                EdgeN();
                break;
            case "O": 

                EdgeO();
                break;
            case "P": 
                
                EdgeP();
                break;
            case "Q":

                EdgeQ();
                break;
            case "R":

                EdgeR();
                break;
            case "S": 

                EdgeS();
                break;
            case "T": 
                
                EdgeT();
                break;
            case "U":

                EdgeU();
                break;
            case "V":

                EdgeV();
                break;
            case "W": 

                EdgeW();
                break;
            case "X": 
                
                EdgeX();
                break;
        }
    }

    /// <summary>
    /// Joins the plane held by axis (0,0,-1) to the plane held by (-1,0,0) along an edge whose
    /// length runs in y, so yDist is the distance tested. The first block moves the player across
    /// when x falls past the edge. The second block brings it back when z falls past the edge.
    /// </summary>
    void EdgeA () {
        // Vector3 == compares approximately, so this block runs only for a player currently held
        // to this axis; any other axis skips straight to the second check.
        if (playerScript.fixedAxis == new Vector3(0, 0, -1)) { 

            // All four tests must pass. First, lastPos.x was above the edge's x and the position
            // is now at or below it, so the edge was crossed on this move. Second, z equals the
            // edge's z exactly, so the player is in the edge's plane. Third, yDist is within
            // edgeSize/2 + edgeSizeEnvelope, so the crossing lies within the edge's length plus
            // the tolerance.
            if (playerScript.lastPos.x > transform.position.x && player.transform.position.x <= transform.position.x && player.transform.position.z == transform.position.z && yDist < edgeSize / 2 + edgeSizeEnvelope) {
                
                // With the defaults, a player between 4.9 and 6 from the centre is past the usable
                // length, so y is pulled in to 0.1 inside the nearer end. For example, edge y 0
                // and player y -5.5 give correction -4.9. Under 4.9, correction stays 0 and the
                // player's own y is kept.
                if(yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize/2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                // The axis is switched before the second block below is evaluated in this same
                // call, so that block tests against the new axis rather than the old one.
                playerScript.fixedAxis = new Vector3(-1, 0, 0); 
                playerScript.planarPos = transform.position.x;
                // The distance overshot in x is carried into z so that travel continues around the
                // corner. With the edge at x 2, z 3 and the player at x 1.8, z becomes 3 + 0.2 =
                // 3.2 and x is pinned to 2, the same value written to planarPos.
                newPos.z = transform.position.z + (transform.position.x - player.transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                // The new z lands at or above the edge's z, which is the side that the reverse
                // check below requires in lastPos before it can fire.
                player.transform.position = newPos;
            }
        }

        // This is the reverse of the first crossing. The x == edge x test holds exactly after the
        // first block, because that block pinned newPos.x to the edge's own x.
        if (playerScript.fixedAxis == new Vector3(-1, 0, 0)) { 

            if (playerScript.lastPos.z > transform.position.z && player.transform.position.z <= transform.position.z && player.transform.position.x == transform.position.x && yDist < edgeSize / 2 + edgeSizeEnvelope) {
                
                if(yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize/2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, -1); 
                playerScript.planarPos = transform.position.z;
                // Undershoot in z becomes an offset in x. With edge z 3 and player z 2.7, x
                // becomes edge x + 0.3 while z is pinned to the edge. That puts x at or above the
                // edge, where the first check's lastPos test begins.
                newPos.x = transform.position.x + (transform.position.z - player.transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos; 
            }
        }
    }

    /// <summary>
    /// Links (0,0,-1) to the (1,0,0) plane along an edge whose length runs in y. Rising past the
    /// edge's x moves the player across, and falling past the edge's z brings it back.
    /// </summary>
    void EdgeB () {
        if (playerScript.fixedAxis == new Vector3(0, 0, -1)) {

            // Mirror of EdgeA's test. Here lastPos.x must be below the edge and the current x at
            // or above it, so only a move in the increasing-x direction counts.
            if (playerScript.lastPos.x < transform.position.x && player.transform.position.x >= transform.position.x && player.transform.position.z == transform.position.z && yDist < edgeSize / 2 + edgeSizeEnvelope) {
                
                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // The overshoot keeps its sign here. With edge x 0 and player x 0.4, z becomes
                // edge z + 0.4, at or above the edge, where the reverse check expects lastPos.
                newPos.z = transform.position.z + (player.transform.position.x - transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(1, 0, 0)) {

            // Returns the player to (0,0,-1) when z drops to or below the edge while x sits
            // exactly on it, which the first transfer guarantees.
            if (playerScript.lastPos.z > transform.position.z && player.transform.position.z <= transform.position.z && player.transform.position.x == transform.position.x && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, -1);
                playerScript.planarPos = transform.position.z;
                // The offset can put x below the edge. A player 0.3 under the edge's z ends at x =
                // edge x - 0.3, on the low-x side, which is where the first check requires
                // lastPos.x to be.
                newPos.x = transform.position.x + (player.transform.position.z - transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }
    }
    /// <summary>
    /// Links the (0,0,1) plane to the (1,0,0) plane. Rising past the edge's x moves the player
    /// across, and rising past its z brings it back. Both transfers subtract, so the carried-over
    /// coordinate ends at or below the edge's z or x.
    /// </summary>
    void EdgeC() {
        if (playerScript.fixedAxis == new Vector3(0, 0, 1)) {

            // Crossing is accepted only for increasing x, with z exactly on the edge's plane and
            // yDist inside the window.
            if (playerScript.lastPos.x < transform.position.x && player.transform.position.x >= transform.position.x && player.transform.position.z == transform.position.z && yDist < edgeSize / 2 + edgeSizeEnvelope) {
                
                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // For example, edge x 5 and player x 5.25 give z = edge z - 0.25, with x pinned to
                // 5.
                newPos.z = transform.position.z + (transform.position.x - player.transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(1, 0, 0)) {

            // The reverse check needs z to rise to or past the edge while x equals the edge's x
            // exactly.
            if (playerScript.lastPos.z < transform.position.z && player.transform.position.z >= transform.position.z && player.transform.position.x == transform.position.x && yDist < edgeSize / 2 + edgeSizeEnvelope) {
                
                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, 1);
                playerScript.planarPos = transform.position.z;
                // A player at z 0.25 past the edge ends at x = edge x - 0.25, below the edge,
                // which matches the first check's lastPos.x < edge x.
                newPos.x = transform.position.x + (transform.position.z - player.transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Links (0,0,1) to (-1,0,0). Falling past x goes across, and rising past z comes back. Each
    /// transfer leaves the player on the side that the other block's lastPos test starts from.
    /// </summary>
    void EdgeD() {
        if (playerScript.fixedAxis == new Vector3(0, 0, 1)) {

            // Only a decreasing-x crossing counts: lastPos.x above the edge, the current x at or
            // below it.
            if (playerScript.lastPos.x > transform.position.x && player.transform.position.x <= transform.position.x && player.transform.position.z == transform.position.z && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(-1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // The x offset is negative here. Player x 0.2 below the edge gives z = edge z -
                // 0.2, at or below the edge, where the reverse check wants lastPos.z.
                newPos.z = transform.position.z + (player.transform.position.x - transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(-1, 0, 0)) {

            // The reverse check waits for z to rise to the edge while x is exactly the edge's x.
            if (playerScript.lastPos.z < transform.position.z && player.transform.position.z >= transform.position.z && player.transform.position.x == transform.position.x && yDist < edgeSize / 2 + edgeSizeEnvelope) {
                
                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, 1);
                playerScript.planarPos = transform.position.z;
                // Rising z by 0.2 past the edge gives x = edge x + 0.2, at or above the edge, the
                // side the first check's lastPos.x > edge x test needs.
                newPos.x = transform.position.x + (player.transform.position.z - transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }

                player.transform.position = newPos;
            }
        }
    }
    /// <summary>
    /// Joins the (0,0,-1) plane to the (0,1,0) plane along an edge whose length runs in x. xDist is
    /// therefore the distance tested, and any clamp moves x instead of y. Rising past the edge's y
    /// goes onto the (0,1,0) plane, and falling past its z comes back.
    /// </summary>
    void EdgeE() {
        if (playerScript.fixedAxis == new Vector3(0, 0, -1)) {

            // Requires y to rise through the edge's y while z is exactly the edge's z and xDist is
            // inside edgeSize/2 + edgeSizeEnvelope.
            if (playerScript.lastPos.y < transform.position.y && player.transform.position.y >= transform.position.y && player.transform.position.z == transform.position.z && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                // Same clamp as the vertical edges, applied to x. For example, edge x 0 and player
                // x 5.3 give x 4.9 with the defaults.
                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 1, 0);
                playerScript.planarPos = transform.position.y;
                // An overshoot of 0.5 above the edge's y becomes z = edge z + 0.5, and y is pinned
                // to the edge, matching the new planarPos.
                newPos.z = transform.position.z + (player.transform.position.y - transform.position.y);
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, 1, 0)) {

            // The reverse check needs z to fall to or below the edge while y equals the edge's y
            // exactly, as the first transfer leaves it.
            if (playerScript.lastPos.z > transform.position.z && player.transform.position.z <= transform.position.z && player.transform.position.y == transform.position.y && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, -1);
                playerScript.planarPos = transform.position.z;
                // Undershoot in z becomes a drop in y: a player 0.2 under the edge's z lands at y
                // = edge y - 0.2, below the edge, where the first check expects lastPos.y.
                newPos.y = transform.position.y + (player.transform.position.z - transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }

                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Joins (1,0,0) with (0,1,0) along an edge whose length runs in z. Besides moving the player,
    /// it turns localRot by a quarter: +90 going onto the y plane and -90 coming back. A crossing
    /// followed by its reverse therefore restores the angle.
    /// </summary>
    void EdgeF() {
        if (playerScript.fixedAxis == new Vector3(1, 0, 0)) {

            // Requires rising y through the edge with x exactly on the edge's plane and zDist
            // within the window; any clamp acts on z.
            if (playerScript.lastPos.y < transform.position.y && player.transform.position.y >= transform.position.y && player.transform.position.x == transform.position.x && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 1, 0);
                playerScript.planarPos = transform.position.y;
                // The float is truncated to int, so only values that truncate to exactly -90, 0,
                // 90 or 180 match. For example, 89.6 becomes 89 and localRot is left unchanged.
                // This table adds 90 and wraps 270 to -90, so 180 becomes -90.
                switch ((int)playerScript.localRot) {
                    case -90:
                        playerScript.localRot = 0;
                        break;
                    case 90:
                        playerScript.localRot = 180;
                        break;
                    case 0:
                        playerScript.localRot = 90;
                        break;
                    case 180:
                        playerScript.localRot = -90;
                        break;
                }


                // Rising y pushes x back. With edge y 1 and player y 1.3, x becomes edge x - 0.3
                // and y is pinned to 1.
                newPos.x = transform.position.x + (transform.position.y - player.transform.position.y);
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, 1, 0)) {

            if (playerScript.lastPos.x < transform.position.x && player.transform.position.x >= transform.position.x && player.transform.position.y == transform.position.y && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // This is the inverse table: it subtracts 90 and wraps -180 to 180, so -90 becomes
                // 180 and 0 becomes -90.
                switch ((int)playerScript.localRot) {
                    case 90:
                        playerScript.localRot = 0;
                        break;
                    case 0:
                        playerScript.localRot = -90;
                        break;
                    case 180:
                        playerScript.localRot = 90;
                        break;
                    case -90:
                        playerScript.localRot = 180;
                        break;
                }

                // Rising 0.3 past the edge's x places the player 0.3 below the edge's y, which is
                // the side the first check's lastPos.y test starts from.
                newPos.y = transform.position.y + (transform.position.x - player.transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }

                player.transform.position = newPos;
            }
        }
    }
    /// <summary>
    /// Joins (0,0,1) with (0,1,0) along an edge whose length runs in x. Rising past y goes across,
    /// and rising past z returns. Both directions turn localRot by a half turn.
    /// </summary>
    void EdgeG() {
        if (playerScript.fixedAxis == new Vector3(0, 0, 1)) {

            if (playerScript.lastPos.y < transform.position.y && player.transform.position.y >= transform.position.y && player.transform.position.z == transform.position.z && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 1, 0);
                playerScript.planarPos = transform.position.y;
                // A half turn: 0 and 180 swap, and 90 and -90 swap, so the same table undoes
                // itself on the way back. Values that truncate to anything else are left as they
                // are.
                switch ((int)playerScript.localRot) {
                    case -90:
                        playerScript.localRot = 90;
                        break;
                    case 90:
                        playerScript.localRot = -90;
                        break;
                    case 0:
                        playerScript.localRot = 180;
                        break;
                    case 180:
                        playerScript.localRot = 0;
                        break;
                }


                // For example, edge y 2 and player y 2.4 give z = edge z - 0.4, at or below the
                // edge, where the reverse check's lastPos.z < edge z begins.
                newPos.z = transform.position.z + (transform.position.y - player.transform.position.y);
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, 1, 0)) {

            // The return crossing requires z to rise to the edge while y equals the edge's y
            // exactly.
            if (playerScript.lastPos.z < transform.position.z && player.transform.position.z >= transform.position.z && player.transform.position.y == transform.position.y && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, 1);
                playerScript.planarPos = transform.position.z;
                // The same half-turn pairs as the first block, listed in another order.
                switch ((int)playerScript.localRot) {
                    case 180:
                        playerScript.localRot = 0;
                        break;
                    case 0:
                        playerScript.localRot = 180;
                        break;
                    case 90:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 90;
                        break;
                }

                // A player 0.1 past the edge's z lands at y = edge y - 0.1.
                newPos.y = transform.position.y + (transform.position.z - player.transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }

                player.transform.position = newPos;
            }
        }
    }
    /// <summary>
    /// Joins (-1,0,0) with (0,1,0) along an edge whose length runs in z. localRot turns by -90
    /// going onto the y plane and by +90 coming back.
    /// </summary>
    void EdgeH() {
        if (playerScript.fixedAxis == new Vector3(-1, 0, 0)) {

            // Requires y to rise through the edge while x is exactly the edge's x and zDist is
            // inside the window.
            if (playerScript.lastPos.y < transform.position.y && player.transform.position.y >= transform.position.y && player.transform.position.x == transform.position.x && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 1, 0);
                playerScript.planarPos = transform.position.y;
                // Subtracts 90: 180 becomes 90, and -90 wraps to 180.
                switch ((int)playerScript.localRot) {
                    case 180:
                        playerScript.localRot = 90;
                        break;
                    case 0:
                        playerScript.localRot = -90;
                        break;
                    case 90:
                        playerScript.localRot = 0;
                        break;
                    case -90:
                        playerScript.localRot = 180;
                        break;
                }


                // Here the overshoot is added. A player 0.2 above the edge's y lands at x = edge x
                // + 0.2, at or above the edge, the side the reverse check needs in lastPos.x.
                newPos.x = transform.position.x + (player.transform.position.y - transform.position.y);
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, 1, 0)) {

            // The return crossing is falling x through the edge while y sits exactly on it.
            if (playerScript.lastPos.x > transform.position.x && player.transform.position.x <= transform.position.x && player.transform.position.y == transform.position.y && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(-1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // Adds 90: 180 wraps to -90, and -90 returns to 0.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = 90;
                        break;
                    case 90:
                        playerScript.localRot = 180;
                        break;
                    case 180:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 0;
                        break;
                }

                // Falling 0.2 past the edge's x gives y = edge y - 0.2, below the edge, where the
                // first check's lastPos.y starts.
                newPos.y = transform.position.y + (player.transform.position.x - transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }

                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Joins (0,0,-1) with the (0,-1,0) plane along an edge whose length runs in x, with no change
    /// to localRot. Falling below the edge's y goes across, and falling past its z comes back.
    /// </summary>
    void EdgeI() {
        if (playerScript.fixedAxis == new Vector3(0, 0, -1)) {

            // Only a decreasing-y crossing counts, with z exactly on the edge's plane and xDist
            // within the window.
            if (playerScript.lastPos.y > transform.position.y && player.transform.position.y <= transform.position.y && player.transform.position.z == transform.position.z && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, -1, 0);
                playerScript.planarPos = transform.position.y;
                // For example, edge y 0 and player y -0.3 give z = edge z + 0.3, at or above the
                // edge, where the reverse check's lastPos.z > edge z applies.
                newPos.z = transform.position.z + (transform.position.y - player.transform.position.y);
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, -1, 0)) {

            // The return is taken when z falls to the edge while y is exactly the edge's y.
            if (playerScript.lastPos.z > transform.position.z && player.transform.position.z <= transform.position.z && player.transform.position.y == transform.position.y && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, -1);
                playerScript.planarPos = transform.position.z;
                // A player 0.1 under the edge's z lands at y = edge y + 0.1, above the edge,
                // matching the first check's lastPos.y test.
                newPos.y = transform.position.y + (transform.position.z - player.transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }

                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Joins (1,0,0) with (0,-1,0) along an edge whose length runs in z. localRot turns by -90
    /// going onto the y plane and by +90 coming back.
    /// </summary>
    void EdgeJ() {
        if (playerScript.fixedAxis == new Vector3(1, 0, 0)) {

            // Requires y to fall through the edge while x is exactly the edge's x and zDist is
            // inside the window.
            if (playerScript.lastPos.y > transform.position.y && player.transform.position.y <= transform.position.y && player.transform.position.x == transform.position.x && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, -1, 0);
                playerScript.planarPos = transform.position.y;
                // Subtracts 90: 0 becomes -90, and -90 wraps to 180.
                switch ((int)playerScript.localRot) {
                    case 90:
                        playerScript.localRot = 0;
                        break;
                    case 180:
                        playerScript.localRot = 90;
                        break;
                    case 0:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 180;
                        break;
                }


                // Falling 0.4 below the edge's y gives x = edge x - 0.4.
                newPos.x = transform.position.x + (player.transform.position.y - transform.position.y);
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, -1, 0)) {

            // The return crossing is rising x through the edge with y exactly on it.
            if (playerScript.lastPos.x < transform.position.x && player.transform.position.x >= transform.position.x && player.transform.position.y == transform.position.y && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // Adds 90: 180 wraps to -90.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = 90;
                        break;
                    case 90:
                        playerScript.localRot = 180;
                        break;
                    case 180:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 0;
                        break;
                }

                // Rising 0.4 past the edge's x gives y = edge y + 0.4, above the edge, where the
                // first check expects lastPos.y.
                newPos.y = transform.position.y + (player.transform.position.x - transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }

                player.transform.position = newPos;
            }
        }
    }
    /// <summary>
    /// Joins (0,0,1) with (0,-1,0) along an edge whose length runs in x. Falling past y goes
    /// across, and rising past z returns. localRot turns by a half turn both ways.
    /// </summary>
    void EdgeK() {
        if (playerScript.fixedAxis == new Vector3(0, 0, 1)) {

            if (playerScript.lastPos.y > transform.position.y && player.transform.position.y <= transform.position.y && player.transform.position.z == transform.position.z && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, -1, 0);
                playerScript.planarPos = transform.position.y;
                // A half turn, its own inverse: 0 and 180 swap, and 90 and -90 swap.
                switch ((int)playerScript.localRot) {
                    case 90:
                        playerScript.localRot = -90;
                        break;
                    case 180:
                        playerScript.localRot = 0;
                        break;
                    case 0:
                        playerScript.localRot = 180;
                        break;
                    case -90:
                        playerScript.localRot = 90;
                        break;
                }


                // Falling 0.5 under the edge's y gives z = edge z - 0.5, at or below the edge,
                // matching the reverse check's lastPos.z < edge z.
                newPos.z = transform.position.z + (player.transform.position.y - transform.position.y);
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, -1, 0)) {

            // The return crossing is z rising to the edge while y is exactly the edge's y.
            if (playerScript.lastPos.z < transform.position.z && player.transform.position.z >= transform.position.z && player.transform.position.y == transform.position.y && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, 1);
                playerScript.planarPos = transform.position.z;
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = 180;
                        break;
                    case 180:
                        playerScript.localRot = 0;
                        break;
                    case 90:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 90;
                        break;
                }

                // A player 0.2 past the edge's z lands at y = edge y + 0.2.
                newPos.y = transform.position.y + (player.transform.position.z - transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }

                player.transform.position = newPos;
            }
        }
    }
    /// <summary>
    /// Joins (-1,0,0) with (0,-1,0) along an edge whose length runs in z. localRot turns by +90
    /// going onto the y plane and by -90 coming back.
    /// </summary>
    void EdgeL() {
        if (playerScript.fixedAxis == new Vector3(-1, 0, 0)) {

            // Requires y to fall through the edge with x exactly on the edge's plane and zDist in
            // range.
            if (playerScript.lastPos.y > transform.position.y && player.transform.position.y <= transform.position.y && player.transform.position.x == transform.position.x && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, -1, 0);
                playerScript.planarPos = transform.position.y;
                // Adds 90: 180 wraps to -90.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = 90;
                        break;
                    case 90:
                        playerScript.localRot = 180;
                        break;
                    case 180:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 0;
                        break;
                }


                // Falling 0.3 below the edge's y gives x = edge x + 0.3, at or above the edge, the
                // side the reverse check needs.
                newPos.x = transform.position.x + (transform.position.y - player.transform.position.y);
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, -1, 0)) {

            // The return crossing is falling x through the edge while y sits exactly on it.
            if (playerScript.lastPos.x > transform.position.x && player.transform.position.x <= transform.position.x && player.transform.position.y == transform.position.y && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(-1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // Subtracts 90: 0 becomes -90, and -90 wraps to 180.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = -90;
                        break;
                    case 90:
                        playerScript.localRot = 0;
                        break;
                    case 180:
                        playerScript.localRot = 90;
                        break;
                    case -90:
                        playerScript.localRot = 180;
                        break;
                }

                // Falling 0.3 past the edge's x gives y = edge y + 0.3, above the edge, where the
                // first check's lastPos.y starts.
                newPos.y = transform.position.y + (transform.position.x - player.transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }

                player.transform.position = newPos;
            }
        }
    }
    /// <summary>
    /// Uses the same pair of axes as EdgeC, (0,0,1) and (1,0,0), but with both crossings in the
    /// opposite direction. Falling past x goes across and falling past z comes back, so the player
    /// ends at or above the edge's z and x instead of below.
    /// </summary>
    void EdgeM() {
        if (playerScript.fixedAxis == new Vector3(0, 0, 1)) {

            // Only a decreasing-x crossing counts, with z exactly the edge's z and yDist inside
            // the window.
            if (playerScript.lastPos.x > transform.position.x && player.transform.position.x <= transform.position.x && player.transform.position.z == transform.position.z && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // For example, edge x 4 and player x 3.7 give z = edge z + 0.3.
                newPos.z = transform.position.z + (transform.position.x - player.transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(1, 0, 0)) {

            // The return crossing is z falling to the edge while x is exactly the edge's x.
            if (playerScript.lastPos.z > transform.position.z && player.transform.position.z <= transform.position.z && player.transform.position.x == transform.position.x && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, 1);
                playerScript.planarPos = transform.position.z;
                // A player 0.3 under the edge's z lands at x = edge x + 0.3, above the edge, where
                // the first check's lastPos.x > edge x begins.
                newPos.x = transform.position.x + (transform.position.z - player.transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Uses the same pair of axes as EdgeD, (0,0,1) and (-1,0,0), with the directions reversed:
    /// rising past x goes across, and falling past z comes back.
    /// </summary>
    void EdgeN() {
        if (playerScript.fixedAxis == new Vector3(0, 0, 1)) {

            // Requires x to rise through the edge while z is exactly the edge's z.
            if (playerScript.lastPos.x < transform.position.x && player.transform.position.x >= transform.position.x && player.transform.position.z == transform.position.z && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(-1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // A player 0.2 past the edge's x lands at z = edge z + 0.2, at or above the edge,
                // as the reverse check's lastPos.z > edge z needs.
                newPos.z = transform.position.z + (player.transform.position.x - transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(-1, 0, 0)) {

            // The return crossing is decreasing z with x exactly on the edge's plane.
            if (playerScript.lastPos.z > transform.position.z && player.transform.position.z <= transform.position.z && player.transform.position.x == transform.position.x && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, 1);
                playerScript.planarPos = transform.position.z;
                // A player 0.2 under the edge's z gives x = edge x - 0.2, below the edge, where
                // the first check's lastPos.x starts.
                newPos.x = transform.position.x + (player.transform.position.z - transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Uses the same pair of axes as EdgeA, (0,0,-1) and (-1,0,0), with both directions reversed:
    /// rising past x goes across and rising past z comes back. Both transfers land at or below the
    /// edge's z or x.
    /// </summary>
    void EdgeO() {
        if (playerScript.fixedAxis == new Vector3(0, 0, -1)) {

            // Only an increasing-x crossing counts, with z exactly on the edge's plane and yDist
            // in range.
            if (playerScript.lastPos.x < transform.position.x && player.transform.position.x >= transform.position.x && player.transform.position.z == transform.position.z && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(-1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // For example, edge x 1 and player x 1.5 give z = edge z - 0.5.
                newPos.z = transform.position.z + (transform.position.x - player.transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(-1, 0, 0)) {

            // The return crossing is z rising to the edge while x is exactly the edge's x.
            if (playerScript.lastPos.z < transform.position.z && player.transform.position.z >= transform.position.z && player.transform.position.x == transform.position.x && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, -1);
                playerScript.planarPos = transform.position.z;
                // A player 0.5 past the edge's z lands at x = edge x - 0.5, below the edge, where
                // the first check expects lastPos.x.
                newPos.x = transform.position.x + (transform.position.z - player.transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Uses the same pair of axes as EdgeB, (0,0,-1) and (1,0,0), with the directions reversed:
    /// falling past x goes across, and rising past z comes back.
    /// </summary>
    void EdgeP() {
        if (playerScript.fixedAxis == new Vector3(0, 0, -1)) {

            // Requires a decreasing-x crossing while z is exactly the edge's z.
            if (playerScript.lastPos.x > transform.position.x && player.transform.position.x <= transform.position.x && player.transform.position.z == transform.position.z && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // Falling 0.3 below the edge's x gives z = edge z - 0.3, below the edge, as the
                // reverse check's lastPos.z < edge z needs.
                newPos.z = transform.position.z + (player.transform.position.x - transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(1, 0, 0)) {

            // The return crossing is increasing z with x exactly on the edge's plane.
            if (playerScript.lastPos.z < transform.position.z && player.transform.position.z >= transform.position.z && player.transform.position.x == transform.position.x && yDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (yDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.y > transform.position.y) {
                        correction = transform.position.y + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.y - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, -1);
                playerScript.planarPos = transform.position.z;
                // A player 0.3 past the edge's z lands at x = edge x + 0.3, above the edge,
                // matching the first check's lastPos.x test.
                newPos.x = transform.position.x + (player.transform.position.z - transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.y = player.transform.position.y;
                }
                else {
                    newPos.y = correction;
                }
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Links (0,-1,0) with (0,0,1) like EdgeK, but with the directions reversed and the check that
    /// leaves the y plane placed first. Falling past z goes onto (0,0,1), and rising past y
    /// returns. localRot turns by a half turn both ways.
    /// </summary>
    void EdgeQ() {
        if (playerScript.fixedAxis == new Vector3(0, -1, 0)) {
            // Requires z to fall through the edge while y is exactly the edge's y and xDist lies
            // within the window.
            if (playerScript.lastPos.z > transform.position.z && player.transform.position.z <= transform.position.z && player.transform.position.y == transform.position.y && xDist < edgeSize / 2 + edgeSizeEnvelope) {


                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                // A half turn applied before the axis change. Neither step reads what the other
                // writes, so their order has no effect on the result.
                switch ((int)playerScript.localRot) {
                    case 90:
                        playerScript.localRot = -90;
                        break;
                    case 180:
                        playerScript.localRot = 0;
                        break;
                    case 0:
                        playerScript.localRot = 180;
                        break;
                    case -90:
                        playerScript.localRot = 90;
                        break;
                }

                playerScript.fixedAxis = new Vector3(0, 0, 1);
                playerScript.planarPos = transform.position.z;
                // Falling 0.2 below the edge's z gives y = edge y - 0.2, below the edge, where the
                // reverse check's lastPos.y < edge y begins.
                newPos.y = transform.position.y + (player.transform.position.z - transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                player.transform.position = newPos;

            }
        }

        if (playerScript.fixedAxis == new Vector3(0, 0, 1)) {

            // The return crossing is rising y with z exactly on the edge's plane.
            if (playerScript.lastPos.y < transform.position.y && player.transform.position.y >= transform.position.y && player.transform.position.z == transform.position.z && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, -1, 0);
                playerScript.planarPos = transform.position.y;
                switch ((int)playerScript.localRot) {
                    case 90:
                        playerScript.localRot = -90;
                        break;
                    case 180:
                        playerScript.localRot = 0;
                        break;
                    case 0:
                        playerScript.localRot = 180;
                        break;
                    case -90:
                        playerScript.localRot = 90;
                        break;
                }

                // Rising 0.3 past the edge's y gives z = edge z + 0.3, above the edge, matching
                // the first check's lastPos.z test.
                newPos.z = transform.position.z + (player.transform.position.y - transform.position.y);
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Links (0,-1,0) with (-1,0,0) along an edge whose length runs in z, like EdgeL with the
    /// directions reversed. Rising past x leaves the y plane with localRot turned by -90, and
    /// rising past y returns with +90.
    /// </summary>
    void EdgeR() {
        if (playerScript.fixedAxis == new Vector3(0, -1, 0)) {

            // Requires x to rise through the edge while y is exactly the edge's y and zDist is in
            // range.
            if (playerScript.lastPos.x < transform.position.x && player.transform.position.x >= transform.position.x && player.transform.position.y == transform.position.y && zDist < edgeSize / 2 + edgeSizeEnvelope) {


                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(-1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // Subtracts 90: 0 becomes -90, and -90 wraps to 180.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = -90;
                        break;
                    case 90:
                        playerScript.localRot = 0;
                        break;
                    case 180:
                        playerScript.localRot = 90;
                        break;
                    case -90:
                        playerScript.localRot = 180;
                        break;
                }

                // Rising 0.4 past the edge's x gives y = edge y - 0.4.
                newPos.y = transform.position.y + (transform.position.x - player.transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(-1, 0, 0)) {

            // The return crossing is increasing y with x exactly on the edge's plane.
            if (playerScript.lastPos.y < transform.position.y && player.transform.position.y >= transform.position.y && player.transform.position.x == transform.position.x && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, -1, 0);
                playerScript.planarPos = transform.position.y;
                // Adds 90: 180 wraps to -90.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = 90;
                        break;
                    case 90:
                        playerScript.localRot = 180;
                        break;
                    case 180:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 0;
                        break;
                }

                // Rising 0.4 past the edge's y gives x = edge x - 0.4, below the edge, where the
                // first check's lastPos.x < edge x begins.
                newPos.x = transform.position.x + (transform.position.y - player.transform.position.y);
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Joins (0,0,-1) with (0,-1,0) like EdgeI with the directions reversed: rising past y goes
    /// across and rising past z comes back. Both transfers land at or below the edge, and localRot
    /// is left alone.
    /// </summary>
    void EdgeS() {
        if (playerScript.fixedAxis == new Vector3(0, 0, -1)) {

            // Only an increasing-y crossing counts, with z exactly the edge's z and xDist in
            // range.
            if (playerScript.lastPos.y < transform.position.y && player.transform.position.y >= transform.position.y && player.transform.position.z == transform.position.z && xDist < edgeSize / 2 + edgeSizeEnvelope) {


                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, -1, 0);
                playerScript.planarPos = transform.position.y;
                // For example, edge y 3 and player y 3.2 give z = edge z - 0.2.
                newPos.z = transform.position.z + (transform.position.y - player.transform.position.y);
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;

            }
        }

        if (playerScript.fixedAxis == new Vector3(0, -1, 0)) {

            // The return crossing is z rising to the edge while y is exactly the edge's y.
            if (playerScript.lastPos.z < transform.position.z && player.transform.position.z >= transform.position.z && player.transform.position.y == transform.position.y && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, -1);
                playerScript.planarPos = transform.position.z;
                // A player 0.2 past the edge's z lands at y = edge y - 0.2, below the edge, as the
                // first check's lastPos.y test requires.
                newPos.y = transform.position.y + (transform.position.z - player.transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Joins (1,0,0) with (0,-1,0) like EdgeJ with the directions reversed. Rising past y goes onto
    /// the y plane with localRot turned by -90, and falling past x returns with +90.
    /// </summary>
    void EdgeT() {
        if (playerScript.fixedAxis == new Vector3(1, 0, 0)) {

            // Requires y to rise through the edge while x is exactly the edge's x.
            if (playerScript.lastPos.y < transform.position.y && player.transform.position.y >= transform.position.y && player.transform.position.x == transform.position.x && zDist < edgeSize / 2 + edgeSizeEnvelope) {


                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, -1, 0);
                playerScript.planarPos = transform.position.y;
                // Subtracts 90: 0 becomes -90, and -90 wraps to 180.
                switch ((int)playerScript.localRot) {
                    case 90:
                        playerScript.localRot = 0;
                        break;
                    case 180:
                        playerScript.localRot = 90;
                        break;
                    case 0:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 180;
                        break;
                }

                // Rising 0.1 past the edge's y gives x = edge x + 0.1, above the edge, where the
                // reverse check's lastPos.x > edge x begins.
                newPos.x = transform.position.x + (player.transform.position.y - transform.position.y);
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, -1, 0)) {

            // The return crossing is falling x with y exactly on the edge's plane.
            if (playerScript.lastPos.x > transform.position.x && player.transform.position.x <= transform.position.x && player.transform.position.y == transform.position.y && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // Adds 90: 180 wraps to -90.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = 90;
                        break;
                    case 90:
                        playerScript.localRot = 180;
                        break;
                    case 180:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 0;
                        break;
                }

                // Falling 0.1 below the edge's x gives y = edge y - 0.1.
                newPos.y = transform.position.y + (player.transform.position.x - transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }

                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Joins (0,0,1) with (0,1,0) like EdgeG with the directions reversed. Falling past y goes
    /// across and falling past z comes back. Both directions turn localRot by a half turn.
    /// </summary>
    void EdgeU() {
        if (playerScript.fixedAxis == new Vector3(0, 0, 1)) {

            // Requires y to fall through the edge with z exactly on the edge's plane and xDist in
            // range.
            if (playerScript.lastPos.y > transform.position.y && player.transform.position.y <= transform.position.y && player.transform.position.z == transform.position.z && xDist < edgeSize / 2 + edgeSizeEnvelope) {


                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 1, 0);
                playerScript.planarPos = transform.position.y;
                // A half turn that is its own inverse: 0 and 180 swap, and 90 and -90 swap.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = 180;
                        break;
                    case 180:
                        playerScript.localRot = 0;
                        break;
                    case 90:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 90;
                        break;
                }

                // Falling 0.6 below the edge's y gives z = edge z + 0.6, at or above the edge, as
                // the reverse check's lastPos.z > edge z needs.
                newPos.z = transform.position.z + (transform.position.y - player.transform.position.y);
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, 1, 0)) {

            // The return crossing is decreasing z while y is exactly the edge's y.
            if (playerScript.lastPos.z > transform.position.z && player.transform.position.z <= transform.position.z && player.transform.position.y == transform.position.y && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                // The same half turn, here applied before the axis change; neither step depends on
                // the other.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = 180;
                        break;
                    case 180:
                        playerScript.localRot = 0;
                        break;
                    case 90:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 90;
                        break;
                }

                playerScript.fixedAxis = new Vector3(0, 0, 1);
                playerScript.planarPos = transform.position.z;
                // A player 0.6 under the edge's z lands at y = edge y + 0.6.
                newPos.y = transform.position.y + (transform.position.z - player.transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }

                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Joins (0,1,0) with (-1,0,0) like EdgeH with the directions reversed, with the check that
    /// leaves the y plane placed first. Rising past x goes across with localRot turned by +90, and
    /// falling past y returns with -90.
    /// </summary>
    void EdgeV() {
        if (playerScript.fixedAxis == new Vector3(0, 1, 0)) {

            // Requires x to rise through the edge while y is exactly the edge's y and zDist is in
            // range.
            if (playerScript.lastPos.x < transform.position.x && player.transform.position.x >= transform.position.x && player.transform.position.y == transform.position.y && zDist < edgeSize / 2 + edgeSizeEnvelope) {


                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(-1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // Adds 90: 180 wraps to -90.
                switch ((int)playerScript.localRot) {
                    case 90:
                        playerScript.localRot = 180;
                        break;
                    case 0:
                        playerScript.localRot = 90;
                        break;
                    case 180:
                        playerScript.localRot = -90;
                        break;
                    case -90:
                        playerScript.localRot = 0;
                        break;
                }

                // Rising 0.5 past the edge's x gives y = edge y + 0.5, above the edge, where the
                // reverse check's lastPos.y > edge y begins.
                newPos.y = transform.position.y + (player.transform.position.x - transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                player.transform.position = newPos;

            }
        }

        if (playerScript.fixedAxis == new Vector3(-1, 0, 0)) {

            // The return crossing is falling y with x exactly on the edge's plane.
            if (playerScript.lastPos.y > transform.position.y && player.transform.position.y <= transform.position.y && player.transform.position.x == transform.position.x && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 1, 0);
                playerScript.planarPos = transform.position.y;
                // Subtracts 90: 0 becomes -90, and -90 wraps to 180.
                switch ((int)playerScript.localRot) {
                    case 90:
                        playerScript.localRot = 0;
                        break;
                    case 0:
                        playerScript.localRot = -90;
                        break;
                    case 180:
                        playerScript.localRot = 90;
                        break;
                    case -90:
                        playerScript.localRot = 180;
                        break;
                }

                // Falling 0.5 below the edge's y gives x = edge x - 0.5.
                newPos.x = transform.position.x + (player.transform.position.y - transform.position.y);
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Joins (0,1,0) with (0,0,-1) like EdgeE with the directions reversed, with the y-plane check
    /// placed first. Rising past z leaves the y plane, and falling past y returns. localRot is left
    /// alone.
    /// </summary>
    void EdgeW() {
        if (playerScript.fixedAxis == new Vector3(0, 1, 0)) {

            // Requires z to rise through the edge while y is exactly the edge's y and xDist is
            // inside the window.
            if (playerScript.lastPos.z < transform.position.z && player.transform.position.z >= transform.position.z && player.transform.position.y == transform.position.y && xDist < edgeSize / 2 + edgeSizeEnvelope) {


                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 0, -1);
                playerScript.planarPos = transform.position.z;
                // Rising 0.3 past the edge's z gives y = edge y + 0.3, above the edge, where the
                // reverse check's lastPos.y > edge y starts.
                newPos.y = transform.position.y + (player.transform.position.z - transform.position.z);
                newPos.z = transform.position.z;
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                player.transform.position = newPos;

            }
        }

        if (playerScript.fixedAxis == new Vector3(0, 0, -1)) {

            // The return crossing is decreasing y with z exactly on the edge's plane.
            if (playerScript.lastPos.y > transform.position.y && player.transform.position.y <= transform.position.y && player.transform.position.z == transform.position.z && xDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (xDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.x > transform.position.x) {
                        correction = transform.position.x + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.x - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 1, 0);
                playerScript.planarPos = transform.position.y;
                // Falling 0.3 below the edge's y gives z = edge z - 0.3, below the edge, matching
                // the first check's lastPos.z < edge z.
                newPos.z = transform.position.z + (player.transform.position.y - transform.position.y);
                if (correction == 0) {
                    newPos.x = player.transform.position.x;
                }
                else {
                    newPos.x = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }
    }

    /// <summary>
    /// Joins (1,0,0) with (0,1,0) like EdgeF with the directions reversed. Falling past y goes onto
    /// the y plane with localRot turned by +90, and falling past x returns with -90.
    /// </summary>
    void EdgeX() {
        if (playerScript.fixedAxis == new Vector3(1, 0, 0)) {

            // Requires y to fall through the edge while x is exactly the edge's x and zDist lies
            // within the window.
            if (playerScript.lastPos.y > transform.position.y && player.transform.position.y <= transform.position.y && player.transform.position.x == transform.position.x && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(0, 1, 0);
                playerScript.planarPos = transform.position.y;
                // Adds 90: 180 wraps to -90.
                switch ((int)playerScript.localRot) {
                    case -90:
                        playerScript.localRot = 0;
                        break;
                    case 180:
                        playerScript.localRot = -90;
                        break;
                    case 0:
                        playerScript.localRot = 90;
                        break;
                    case 90:
                        playerScript.localRot = 180;
                        break;
                }

                // Falling 0.2 below the edge's y gives x = edge x + 0.2, above the edge, where the
                // reverse check's lastPos.x > edge x begins.
                newPos.x = transform.position.x + (transform.position.y - player.transform.position.y);
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                newPos.y = transform.position.y;
                player.transform.position = newPos;
            }
        }

        if (playerScript.fixedAxis == new Vector3(0, 1, 0)) {

            // The return crossing is falling x with y exactly on the edge's plane.
            if (playerScript.lastPos.x > transform.position.x && player.transform.position.x <= transform.position.x && player.transform.position.y == transform.position.y && zDist < edgeSize / 2 + edgeSizeEnvelope) {

                if (zDist > edgeSize / 2 - .1f) {
                    if (player.transform.position.z > transform.position.z) {
                        correction = transform.position.z + (edgeSize / 2) - .1f;
                    }
                    else {
                        correction = transform.position.z - (edgeSize / 2) + .1f;
                    }
                }

                playerScript.fixedAxis = new Vector3(1, 0, 0);
                playerScript.planarPos = transform.position.x;
                // Subtracts 90: 0 becomes -90, and -90 wraps to 180.
                switch ((int)playerScript.localRot) {
                    case 0:
                        playerScript.localRot = -90;
                        break;
                    case 90:
                        playerScript.localRot = 0;
                        break;
                    case 180:
                        playerScript.localRot = 90;
                        break;
                    case -90:
                        playerScript.localRot = 180;
                        break;
                }

                // Falling 0.2 below the edge's x gives y = edge y + 0.2, above the edge, as the
                // first check's lastPos.y test requires.
                newPos.y = transform.position.y + (transform.position.x - player.transform.position.x);
                newPos.x = transform.position.x;
                if (correction == 0) {
                    newPos.z = player.transform.position.z;
                }
                else {
                    newPos.z = correction;
                }
                player.transform.position = newPos;
            }
        }
    }
}
