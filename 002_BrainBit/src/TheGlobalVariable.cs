public static class TheGlobalVariable
{
    /// <summary>
    /// Height of the space section above the road (role, sky and section offsets).
    /// </summary>
    public const int SpaceHeight = 100;
}
