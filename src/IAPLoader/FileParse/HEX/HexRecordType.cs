namespace IAPLoader.FileParse.HEX
{
    /// <summary>
    /// Intel HEX record types, valued with their type codes.
    /// </summary>
    public enum HexRecordType
    {
        DataRecord = 0,
        EndOfFileRecord = 1,
        ExtendedSegmentAddressRecord = 2,
        StartSegmentAddressRecord = 3,
        ExtendedLinearAddressRecord = 4,
        StartLinearAddressRecord = 5
    }
}
