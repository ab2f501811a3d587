/// <summary>
/// A prop's details; only IProp names it.
/// </summary>
public class DLPropTotalInfo
{
}
