/// <summary>
/// A role's state in the pet-care mode; RCPlayerData reads its properties by reflection.
/// </summary>
public class SLGBase
{
    private ESLGMood mMood;
    private int mValue;

    public SLGBase(int roleName, ESLGMood mood, int value)
    {
        pRoleName = roleName;
        mMood = mood;
        mValue = value;
    }

    public int pRoleName { get; set; }
}
