/*
 * Parses the fixed 8-byte reply to an auto-adjust state request for one AutoAjustSensorType.
 * RequestCommands builds the request from that type, and Parse accepts only a frame that echoes
 * the same type byte, then sets IsAdjusted from the frame's flag byte. IsAdjusted throws until a
 * frame has been parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// 白紙センサ調整の応答データを解析する<see cref="ICommandParser"/>の実装
    /// </summary>
    public class AutoAjustSensorParser : CommandParser
    {
        /// <summary>
        /// 応答データを要求するコマンドのリストを取得する。
        /// </summary>
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                // This is built fresh from Type on each read, and Type also selects which frame
                // Parse accepts.
                return AutoAjustSensorCommand.CreateRequestAutoAjustSensor(this.Type);
            }
        }

        /// <summary>
        /// 調整済みか
        /// </summary>
        public bool IsAdjusted
        {
            get
            {
                if (this._isAdjusted != null)
                {
                    return (bool)this._isAdjusted;
                }
                throw new InvalidOperationException("Parse has not succeeded.");
            }
            protected set
            {
                this._isAdjusted = value;
            }
        }
        /// <summary>
        /// Null until a frame is parsed, which makes the getter throw.
        /// </summary>
        bool? _isAdjusted;

        /// <summary>
        /// 調整するセンサの種類。
        /// </summary>
        public AutoAjustSensorType Type
        {
            get
            {
                return _type;
            }
        }
        private readonly AutoAjustSensorType _type;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="type">調整するセンサの種類</param>
        public AutoAjustSensorParser(AutoAjustSensorType type)
        {
            _type = type;
        }

        /// <summary>
        /// 応答データの解析を行う。
        /// </summary>
        /// <param name="data">解析する応答データを格納したバッファ</param>
        /// <param name="length">受信したデータの長さ</param>
        /// <returns>解析結果</returns>
        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            // 1B 3F 2D [Type] 00 [Flg] 0A 00
            if (length < 8) // 1B 3F 2D [Type] 00 [Flg] 0A 00　で8バイト
            {
                return new ParseResult(ParseStatus.Incomplete);
            }

            var receivedData = data.ToArray();

            // Start indices run to length - 8 so all eight checked bytes lie inside the buffer. A
            // frame with a different type byte is skipped and scanning continues.
            for (int i = 0; i <= (length - 8); i++)
            {
                if (receivedData[i].Equals(0x1B) && receivedData[i + 1].Equals(0x3F) && receivedData[i + 2].Equals(0x2D)
                    && receivedData[i + 3].Equals((byte)Type) && receivedData[i + 4].Equals(0x00)
                    && receivedData[i + 6].Equals(0x0A) && receivedData[i + 7].Equals(0x00))
                {
                    // Any nonzero flag counts as adjusted, so 1B 3F 2D [Type] 00 01 0A 00 sets
                    // true and a flag of 00 sets false.
                    IsAdjusted = !receivedData[i + 5].Equals(0x00);

                    return new ParseResult(ParseStatus.Success, new Range(i, 8));
                }
            }

            // This is also reached when eight or more bytes hold no matching frame, so this parser
            // never reports Failure.
            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
