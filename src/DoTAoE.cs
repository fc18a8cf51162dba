/// <summary>
/// Defines serializable tower settings. TowerStat groups combat numbers, nested slow,
/// damage-over-time and buff settings, scene transforms, animation clips, and per-level cost and
/// income arrays. Each Clone builds a new instance. Numbers and the costs and incomes arrays are
/// copied, and nested stats are cloned in turn. Transform, Animation and AnimationClip references
/// and the theShootingPoint array are shared with the source.
/// </summary>
[System.Serializable]
public class TowerStat
{
    public float damage = 5f;
    public float cooldown = 1f;
    public int clipSize = 5;
    public float reloadDuration = 1f;
    public float minRange = 0.0f;
    public float range = 10f;
    public float aoeRadius = 0f;
    public float stunDuration = 0f;
    public Slow slow = new Slow();
    public Dot dot = new Dot();
    public BuffStat buff = new BuffStat();
    public UnityEngine.Transform shootObject;
    public UnityEngine.Transform barrelObject;
    public UnityEngine.Transform turretObject;
    public UnityEngine.Transform baseObject;
    public UnityEngine.Animation turretBuildAnimationBody;
    public UnityEngine.AnimationClip turretBuildAnimation;
    /// <summary>
    /// Both costs and incomes default to one zero entry; Clone reads their Length, so neither may
    /// be null when cloning.
    /// </summary>
    public int[] costs = new int[1];

    public UnityEngine.Animation baseBuildAnimationBody;
    public UnityEngine.AnimationClip baseBuildAnimation;

    public UnityEngine.Animation turretFireAnimationBody;
    public UnityEngine.AnimationClip turretFireAnimation;

    public UnityEngine.Animation baseFireAnimationBody;
    public UnityEngine.AnimationClip baseFireAnimation;

    /// <summary>
    /// Pairs with theDelayOfTimeBetweenEachShootPoint, which defaults to 0.15 seconds.
    /// </summary>
    public UnityEngine.Transform[] theShootingPoint;
    public float theDelayOfTimeBetweenEachShootPoint = 0.15f;
    public int[] incomes = new int[1];
    public float buildDuration = 1f;

    public TowerStat Clone()
    {
        TowerStat a = new TowerStat();
        // A new array is filled element by element, so editing the copy's costs leaves the source
        // unchanged.
        a.costs = new int[costs.Length];
        for (int i = 0; i < costs.Length; i++)
        {
            a.costs[i] = costs[i];
        }

        a.damage = damage;
        a.cooldown = cooldown;
        a.clipSize = clipSize;
        a.reloadDuration = reloadDuration;
        a.range = range;
        a.minRange = minRange;
        a.aoeRadius = aoeRadius;
        a.stunDuration = stunDuration;
        // Slow, Dot and BuffStat are each cloned, so changing the copy's slow factor or buff
        // values does not reach the source.
        a.slow = slow.Clone();
        a.dot = dot.Clone();
        a.buff = buff.Clone();
        a.shootObject = shootObject;
        a.barrelObject = barrelObject;
        a.turretObject = turretObject;
        a.baseObject = baseObject;
        a.turretBuildAnimationBody = turretBuildAnimationBody;
        a.turretBuildAnimation = turretBuildAnimation;
        a.baseBuildAnimationBody = baseBuildAnimationBody;
        a.baseBuildAnimation = baseBuildAnimation;
        a.turretFireAnimationBody = turretFireAnimationBody;
        a.turretFireAnimation = turretFireAnimation;
        a.baseFireAnimationBody = baseFireAnimationBody;
        a.baseFireAnimation = baseFireAnimation;
        // Only the array reference is copied, so both instances share the same shooting point
        // elements.
        a.theShootingPoint = theShootingPoint;
        a.theDelayOfTimeBetweenEachShootPoint = theDelayOfTimeBetweenEachShootPoint;

        // Copied the same way as costs, so each instance keeps its own incomes.
        a.incomes = new int[incomes.Length];

        for (int i = 0; i < incomes.Length; i++)
        {
            a.incomes[i] = incomes[i];
        }

        a.buildDuration = buildDuration;

        return a;
    }

    
}

[System.Serializable]
public class Dot
{
    public float damage = 1f;
    public float duration = 3f;
    public float interval = 0.5f;

    /// <summary>
    /// Copies all three values into a new Dot.
    /// </summary>
    public Dot Clone()
    {
        Dot a = new Dot();
        a.damage = damage;
        a.duration = duration;
        a.interval = interval;

        return a;
    }
}

[System.Serializable]
public class Slow
{
    public float duration = 3f;
    public float slowFactor = 0.5f;
    /// <summary>
    /// timeEnd is private and not set from field defaults; it is read and written only through
    /// GetTimeEnd and SetTimeEnd.
    /// </summary>
    private float timeEnd;

    public float GetTimeEnd()
    {
        return timeEnd;
    }

    public void SetTimeEnd(float val)
    {
        timeEnd = val;
    }

    public Slow Clone()
    {
        Slow a = new Slow();
        a.slowFactor = slowFactor;
        a.duration = duration;
        // The clone also takes the current timeEnd, so a copy made mid-slow keeps the same end
        // time.
        a.timeEnd = timeEnd;
        return a;
    }
}
