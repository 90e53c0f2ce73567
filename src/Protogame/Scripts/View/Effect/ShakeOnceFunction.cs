/*
 * Shakes its GameObject once in local space when it starts, then removes this component.
 */
using System.Collections;
using UnityEngine;
using SLua;
using Debug = UnityEngine.Debug;
public class ShakeOnceFunction : MonoBehaviour
{
    /// <summary>
    /// These fields are static, so every instance shares them, and they must be set before Start
    /// runs.
    /// </summary>
    public static Vector3 amount;
    public static float time;

    // Use this for initialization
    void Start()
    {
        iTween.ShakePosition(this.gameObject, hashTable());
    }

    Hashtable hashTable() {
        Hashtable moveTable = new Hashtable();
        moveTable.Add("amount", amount);
        moveTable.Add("time", time);
        // iTween calls complete by name when the shake finishes.
        moveTable.Add("oncomplete", "complete");
        moveTable.Add("islocal", true);
        moveTable.Add("easetype", iTween.EaseType.easeInQuad);
        moveTable.Add("loopType", iTween.LoopType.none);
        return moveTable;
    }
    void complete() {
        UnityEngine.GameObject.Destroy(this);
    }
}
