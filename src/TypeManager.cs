public class TypeManager
{
    public enum AchievementType
    {
        Achieve_KillEnemy,
        Achieve_ClearStage,
        Achieve_CollectCoin,
        Achieve_WatchAdvert,
    }
}
