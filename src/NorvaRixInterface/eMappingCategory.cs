namespace NorvaRixInterface
{
    /// <summary>
    /// Category of a mapped parameter; SANDF holds the speeds and feeds, one value per cutting
    /// data row.
    /// </summary>
    public enum eMappingCategory
    {
        SANDF = 4
    }
}
