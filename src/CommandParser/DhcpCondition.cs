namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// Unknown is last, so its value is 2, and default(DhcpCondition) is Obtained, not Unknown.
    /// </summary>
    public enum DhcpCondition
    {
        /// <summary>
        /// 取得済
        /// </summary>
        Obtained,
        /// <summary>
        /// 未取得
        /// </summary>
        NotObtained,
        /// <summary>
        /// 未確認
        /// </summary>
        Unknown,
    }
}
