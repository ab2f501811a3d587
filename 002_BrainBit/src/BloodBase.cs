/// <summary>
/// A health bar; only IFightUpdateInfo names it.
/// </summary>
public class BloodBase
{
}
