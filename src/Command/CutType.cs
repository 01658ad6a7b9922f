namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// Cut modes sent as one byte; the four cut types are the characters '0' to '3', and Tearbar is
    /// 't'.
    /// </summary>
    public enum CutType : byte
    {
        /// <summary>
        /// Full cut with post feed without waiting for paper after feed
        /// </summary>
        FullDirect                     = 0x30,
        /// <summary>
        /// Partial cut without waiting for paper after feed
        /// </summary>
        PartialDirect                  = 0x31,
        /// <summary>
        /// Full cut with post feed
        /// </summary>
        Full                           = 0x32,
        /// <summary>
        /// Partial cut
        /// </summary>
        Partial                        = 0x33,
        /// <summary>
        /// tearbar
        /// </summary>
        Tearbar                        = 0x74,
    }
}
