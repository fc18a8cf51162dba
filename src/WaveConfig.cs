/*
 * Serializable wave settings: each Wave holds sub-waves naming a unit prefab, count, spacing
 * range, delay and route, plus hidden runtime flags for spawn and clear progress.
 */
using UnityEngine;

[System.Serializable]
public class SubWave
{
    public GameObject unit;
    public int count;
    /// <summary>
    /// Both bounds default to 1.0, so a new sub-wave has a fixed 1.0 spacing.
    /// </summary>
    public float minInterval = 1.0f;
    public float maxInterval = 1.0f;
    public float delay;
    public PathTD path;
    public float overrideHP = 0;
    public float overrideMoveSpd = 0;
    public int overrideMoneyValue = 0;
    [HideInInspector]
    public bool spawned = false;
}

[System.Serializable]
public class Wave
{
    public SubWave[] subWaves = new SubWave[1];
    public float waveInterval;
    public int coinsGainedThisWave;
    public int[] resourceGain = new int[1];
    [HideInInspector]
    public int activeUnitCount;
    [HideInInspector]
    public bool spawned = false;
    [HideInInspector]
    public bool cleared = false;
}
