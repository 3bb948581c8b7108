/*
 * Each frame, turns the object to look 15 units further along z in whichever direction it has
 * moved from its start, keeping the start x and its current height.
 */
using UnityEngine;

public class povorotkoles : MonoBehaviour {
    Vector3 StartPosition;
    Vector3 Position;
    public Vector3 Orient;

    void Start () {
        StartPosition = transform.position;
    }

    void Update () {
        // Moving more than 50 units away re-anchors the start point at the current position.
        if(Vector3.Distance(StartPosition, transform.position) > 50) {
            Start();
        }
        Position = new Vector3(StartPosition.x, transform.position.y, transform.position.z);
        if(Position.z > StartPosition.z) {
            Orient = new Vector3(StartPosition.x, Position.y, transform.position.z + 15);
        }
        if(Position.z < StartPosition.z) {
            Orient = new Vector3(StartPosition.x, Position.y, transform.position.z - 15);
        }
        transform.LookAt(Orient);
    }
}
