/*
 * Parses the reply to the CloudPRNT HTTPS trust level request. Parse looks for the 8-byte echo
 * header 1B 1D 29 4E 02 00 8D 01 followed by one of two endings: 0A 00 directly, or one level byte
 * and then 0A 00. Only the longer form stores HttpsTrustLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// CloudPRNT設定のHTTPS接続時のセキュリティレベル
    /// の応答データを解析する<see cref="ICommandParser"/>の実装
    /// </summary>
    public class CloudPrntHTTPSTrustLevelParser : CommandParser
    {
        /// <summary>
        /// HttpsTrustLevel
        /// </summary>
        public int HttpsTrustLevel
        {
            get
            {
                if (this._httpsTrustLevel != null)
                {
                    return (int)this._httpsTrustLevel;
                }
                throw new InvalidOperationException("Parse has not succeeded.");
            }
            protected set
            {
                this._httpsTrustLevel = value;
            }
        }
        int? _httpsTrustLevel;
        /// <summary>
        /// This is built once in the field initializer and returned unchanged by every
        /// RequestCommands read.
        /// </summary>
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand.CreateRequestHttpsTrustLevel().ToList();

        /// <summary>
        /// 応答データを要求するコマンドのリストを取得する。
        /// </summary>
        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        /// <summary>
        /// 応答データの解析を行う。
        /// </summary>
        /// <param name="data">解析する応答データを格納したバッファ</param>
        /// <param name="length">受信したデータの長さ</param>
        /// <returns>解析結果</returns>
        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            // 27 1D 29 4E 02 00 8D 01 [XX]  00

            if (length < 10)// 受信データサイズ 最低(送信元ESC、送信先識別情報、データ内容長2byte、データ内容2byte、判別コード、数値、LF、00の合計)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }
            var receivedData = data.ToArray();
            // length - 10 is the last start index where the short form fits. The longer form needs
            // one more byte, which is checked separately below.
            for (int i = 0; i <= (length - 10); i++)
            {
                if (receivedData[i].Equals(0x1B) && receivedData[i + 1].Equals(0x1D) && receivedData[i + 2].Equals(0x29)
                    && receivedData[i + 3].Equals(0x4E) && receivedData[i + 4].Equals(0x02) && receivedData[i + 5].Equals(0x00)
                    && receivedData[i + 6].Equals(0x8D) && receivedData[i + 7].Equals(0x01))
                {
                    // STAR
                    if (receivedData[i + 8].Equals(0x0A) && receivedData[i + 9].Equals(0x00))
                    {
                        // The short form reports Success without setting HttpsTrustLevel, so its
                        // getter still throws unless an earlier parse stored a level.
                        return new ParseResult(ParseStatus.Success, new Range(i, 10));
                    }
                    // ESC/POS
                    if ((i + 11) <= receivedData.Length && receivedData[i + 9].Equals(0x0A) && receivedData[i + 10].Equals(0x00))
                    {
                        // For example, the header followed by 03 0A 00 stores level 3 and claims
                        // 11 bytes starting at i.
                        HttpsTrustLevel = receivedData[i + 8];
                        return new ParseResult(ParseStatus.Success, new Range(i, 11));
                    }
                }
            }
            // A header followed by neither ending is passed over, and scanning resumes at the next
            // index.
            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
