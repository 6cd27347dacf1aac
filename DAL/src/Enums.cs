namespace DAL
{
    /// <summary>
    /// How a pattern is made up, as CheckPatternIsLooseOrNot answers and the molding entry
    /// compares it.
    /// </summary>
    public enum PatternType
    {
        Loose = 1,
        Mounted = 2,
        Assembled = 3
    }

    /// <summary>
    /// Page configuration's item inventory method; Yes issues stock batch by batch.
    /// </summary>
    public enum ItemInvMethodEnum
    {
        Yes = 2
    }
}
