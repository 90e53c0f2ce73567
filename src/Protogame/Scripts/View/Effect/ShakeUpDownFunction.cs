/*
 * Bobs its GameObject forever between its starting local y and a point Distance lower, using
 * linear iTween moves. Start begins by moving down, and each move's oncomplete handler starts the
 * opposite move. UpTime and DownTime set how long each leg takes.
 */
using System.Collections;
using UnityEngine;
using SLua;
using Debug = UnityEngine.Debug;
public class ShakeUpDownFunction : MonoBehaviour
{
    [SerializeField]
    private float Distance;
    [SerializeField]
    private float UpTime;
    [SerializeField]
    private float DownTime;

    private Vector3 initialPosition;
    private Vector3 topPosition;
    private Vector3 bottomPosition;

    enum MoveDiretionType
    {
        Up,
        Down
    }

    // Use this for initialization
    void Start()
    {
        // Captured once, so the bob range stays fixed in the parent's space.
        initialPosition = this.gameObject.transform.localPosition;
        topPosition = initialPosition;
        // With Distance 10 and a start y of 0, the bottom is at y -10; a negative Distance puts it
        // above the start instead.
        bottomPosition = new Vector3(topPosition.x, topPosition.y - Distance, topPosition.z);
        moveDown();
    }

    void moveUp()
    {
        iTween.MoveTo(this.gameObject, moveHashTable(MoveDiretionType.Up));
    }
    void moveDown()
    {
        iTween.MoveTo(this.gameObject, moveHashTable(MoveDiretionType.Down));
    }
    Hashtable moveHashTable(MoveDiretionType type)
    {
        Hashtable moveTable = new Hashtable();
        switch (type)
        {
            case MoveDiretionType.Up:
                moveTable.Add("y", topPosition.y);
                moveTable.Add("time", UpTime);
                // These names must match moveUpComplete and moveDownComplete, which iTween calls
                // by name; a mismatch stops the loop.
                moveTable.Add("oncomplete", "moveUpComplete");
                break;
            case MoveDiretionType.Down:
                moveTable.Add("y", bottomPosition.y);
                moveTable.Add("time", DownTime);
                moveTable.Add("oncomplete", "moveDownComplete");
                break;
            default:
                break;
        }
        // Local, to match the localPosition captured in Start.
        moveTable.Add("islocal", true);
        moveTable.Add("easetype", iTween.EaseType.linear);
        moveTable.Add("loopType", iTween.LoopType.none);
        return moveTable;
    }

    void moveUpComplete() {
        moveDown();
    }
    void moveDownComplete() {
        moveUp();
    }
}
