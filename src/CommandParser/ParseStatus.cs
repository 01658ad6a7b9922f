namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// Incomplete is first, so it is both value 0 and the default of this enum.
    /// </summary>
    public enum ParseStatus
    {
        /// <summary>
        /// コマンド不足
        /// </summary>
        Incomplete,
        /// <summary>
        /// コマンド成功
        /// </summary>
        Success,
        /// <summary>
        /// コマンド失敗
        /// </summary>
        Failure,
    }
}
