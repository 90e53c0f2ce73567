using UnityEngine;

/// <summary>
/// Asset info
/// </summary>
public struct AssetInfo
{
    /// <summary>
    /// This is a value type, so editing a copy leaves the stored entry unchanged.
    /// </summary>
    public int ver; 
    public int crc;
    public int len;
    public int loc;

}
