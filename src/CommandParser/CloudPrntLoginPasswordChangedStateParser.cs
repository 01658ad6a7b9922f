/*
 * Parses the reply to the CloudPRNT login password changed state request and derives two flags
 * from it. Parse finds the echo header 1B 1D 29 4E 02 00 81 01 and tells the two reply forms apart
 * by where 0A 00 falls: right after the header, or after one extra byte. IsLoggedIn and IsChanged
 * are set together on each success, and both getters throw until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// CloudPRNT設定のログインパスワード変更状態
    /// の応答データを解析する<see cref="ICommandParser"/>の実装
    /// </summary>
    public class CloudPrntLoginPasswordChangedStateParser : CommandParser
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
        /// IsChanged
        /// </summary>
        public bool IsChanged
        {
            get
            {
                if (this._isChanged != null)
                {
                    return (bool)this._isChanged;
                }
                throw new InvalidOperationException("Parse has not succeeded.");
            }
            protected set
            {
                this._isChanged = value;
            }
        }
        bool? _isChanged;
        /// <summary>
        /// This is built once per instance, and every RequestCommands read returns this same list.
        /// </summary>
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand.CreateRequestLoginPasswordChangedState().ToList();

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
            // 27 1D 29 4E 02 00 81 01 (01: 変更されている 00 : 変更されていない) 0A 00　- ログインしていない
            // 27 1D 29 4E 02 00 81 01 (01: 変更されている 00 : 変更されていない) (01: ログインしている 00: ログインしていない ) 0A 00

            if (length < 10)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }

            var receivedData = data.ToArray();
            // Start indices stop at length - 10, where the short form still fits. The long form's
            // eleventh byte is bounds-checked separately.
            for (int i = 0; i <= (length - 10); i++)
            {
                if (receivedData[i].Equals(0x1B) && receivedData[i + 1].Equals(0x1D) && receivedData[i + 2].Equals(0x29)
                    && receivedData[i + 3].Equals(0x4E) && receivedData[i + 4].Equals(0x02) && receivedData[i + 5].Equals(0x00)
                    && receivedData[i + 6].Equals(0x81) && receivedData[i + 7].Equals(0x01))
                {
                    // WOWコマンド
                    if (receivedData[i + 8].Equals(0x0A) && receivedData[i + 9].Equals(0x00))
                    {
                        // A short reply is read as not logged in, and the changed flag is set to
                        // false since the frame has no byte to read it from.
                        IsLoggedIn = false;
                        IsChanged = false;

                        return new ParseResult(ParseStatus.Success, new Range(i, 10));
                    }

                    // ログインコマンド
                    if ((i+11) <= receivedData.Length && receivedData[i + 9].Equals(0x0A) && receivedData[i + 10].Equals(0x00))
                    {
                        // The single byte between the header and the terminator feeds IsChanged,
                        // and only 0x01 means changed. For example, 81 01 01 0A 00 gives logged in
                        // and changed, while 81 01 00 0A 00 gives logged in and unchanged.
                        IsLoggedIn = true;
                        IsChanged = receivedData[i + 8].Equals(0x01);

                        return new ParseResult(ParseStatus.Success, new Range(i, 11));
                    }

                }
            }
            // Returned both when too few bytes have arrived and when no header is followed by
            // either ending.
            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
