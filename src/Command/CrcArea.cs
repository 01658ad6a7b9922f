namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// Memory areas for CRC checks; All (0xFF) covers every area.
    /// </summary>
    public enum CrcArea : byte
    {
        /// <summary>
        /// Boot
        /// </summary>
        Boot                           = 0x00,
        /// <summary>
        /// Main
        /// </summary>
        Main                           = 0x01,
        /// <summary>
        /// AnkFont
        /// </summary>
        AnkFont                        = 0x02,
        /// <summary>
        /// KanjiFont
        /// </summary>
        KanjiFont                      = 0x03,
        /// <summary>
        /// Logo Data
        /// </summary>
        LogoData                       = 0x10,
        /// <summary>
        /// All
        /// </summary>
        All                            = 0xFF,
    }
}
