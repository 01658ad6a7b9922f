/*
 * Parses the fixed 11-byte reply to the CloudPRNT login state request. Parse finds the echo header
 * 1B 1D 29 4E 02 00 73 01 followed by a state byte and 0A 00, then sets IsLoggedIn from that byte.
 * The request bytes are built once per instance, and IsLoggedIn throws until a frame has been
 * parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// CloudPRNT設定のログイン状態を
    /// 受信したデータを解析する<see cref="ICommandParser"/>の実装
    /// </summary>
    public class CloudPrntLoginStateParser : CommandParser
    {
        /// <summary>
        /// IsLoggedIn
        /// </summary>
        public bool IsLoggedIn
        {
            get
            {
                if (this._isLoggedIn != null)
                {
                    return (bool)this._isLoggedIn;
                }
                throw new InvalidOperationException("Parse has not succeeded.");
            }
            protected set
            {
                this._isLoggedIn = value;
            }
        }
        bool? _isLoggedIn;
        /// <summary>
        /// This one list is shared by all RequestCommands reads of this instance.
        /// </summary>
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand.CreateRequestLoginState().ToList();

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
            // (データが3バイトで分割したときの例)
            // 1D 29 4E 02 00 : (1/2)OK
            // 73 01 00 0A 00 : (2/2)OK

            // ダミーでないすべての情報
            // 1B 1D 29 4E 02 00 73 01 (01: ログインしている 00: ログインしていない) 0A 00
            if (length < 11)// 受信データサイズ 最低(送信元ESC、送信先識別情報、データ内容長2byte、データ内容2byte、判別コード、数値、LF、00の合計)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }

            var receivedData = data.ToArray();

            // Every frame byte is checked against the buffer. A frame split across reads, as in
            // the example above, therefore matches only once data holds all 11 bytes, and until
            // then the result is Incomplete.
            for (int i = 0; i <= (length - 11); i++)
            {
                if (receivedData[i].Equals(0x1B) && receivedData[i + 1].Equals(0x1D) && receivedData[i + 2].Equals(0x29)
                    && receivedData[i + 3].Equals(0x4E) && receivedData[i + 4].Equals(0x02) && receivedData[i + 5].Equals(0x00)
                    && receivedData[i + 6].Equals(0x73) && receivedData[i + 7].Equals(0x01)
                    && receivedData[i + 9].Equals(0x0A) && receivedData[i + 10].Equals(0x00))
                {
                    // Only 0x01 means logged in, so 00 or any other state byte gives false.
                    IsLoggedIn = receivedData[i + 8].Equals(0x01);

                    return new ParseResult(ParseStatus.Success, new Range(i, 11));
                }
            }
            // Unmatched data is reported as Incomplete, never as Failure.
            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
