/*
 * Holds one achievement row's type and state: Init stores the type and asks
 * PopupAchievement.GetAchievementStates for that type's current state.
 */
using UnityEngine;

public class AchievementItem : MonoBehaviour
{
    public TypeManager.AchievementType achievementType;
    public int achievementState;

    public void Init(TypeManager.AchievementType type)
    {
        achievementType = type;
        achievementState = PopupAchievement.GetAchievementStates(type);
    }
}
