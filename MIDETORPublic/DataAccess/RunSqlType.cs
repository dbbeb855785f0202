namespace MIDETORPublic
{
    /// <summary>How the data server runs a binary SQL call: rs returns its record sets.</summary>
    public enum RunSqlType
    {
        rs
    }

    /// <summary>The kind of work-table call made through WFPWS_DataObject.</summary>
    public enum WorkType
    {
        Query
    }
}
