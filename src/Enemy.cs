/*
 * Holds per-instance float settings, a private coin count and xp starting at 10, plus two
 * StageData predicates shared by every instance.
 */
using System;

public partial class Enemy : GameObj
{
    public float attackRange;
    public float attackPercent;
    public float wakeRange;
    public float sleepRange;
    public float shootAngle;
    public float rewardRatio;
    private int coinCount;
    private static Predicate<StageData> dr;
    private static Predicate<StageData> ds;
    private float xp = 10f;
}
