namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// Label types, each sent as one byte.
    /// </summary>
    public enum DK : byte
    {
        /// <summary>
        /// label until an intwrmark we select at the time of use
        /// </summary>
        Type1                          = 0x07,
        /// <summary>
        /// label with all intwrmark（black mark of back）
        /// </summary>
        Type2                          = 0x1A,
    }
}
