/*
 * Parses the reply to an A/D value request for one AdType. RequestCommands builds the request from
 * the constructor's type, and Parse scans the buffer for the echoed header carrying that same type
 * byte. It then reads the ASCII number that sits before the 0A 00 terminator and stores it in
 * AdValue. AdValue throws until a Parse call has stored a value, and a failed parse leaves any
 * earlier value in place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// AdValueの応答データを解析する<see cref="ICommandParser"/>の実装
    /// </summary>
    public class AdValueParser : CommandParser
    {
        /// <summary>
        /// 応答データを要求するコマンドのリストを取得する。
        /// </summary>
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                // This is rebuilt from Type on each read, and that type byte must match the one
                // Parse expects at offset 3 of the reply.
                return FactoryCommand.CreateRequestAdValue(this.Type);
            }
        }

        /// <summary>
        /// AdValue
        /// </summary>
        public double AdValue
        {
            get
            {
                if (this._adValue != null)
                {
                    return (double)this._adValue;
                }
                throw new InvalidOperationException("Parse has not succeeded.");
            }
            protected set
            {
                this._adValue = value;
            }
        }
        /// <summary>
        /// Null means no successful parse yet, and the getter relies on that to throw.
        /// </summary>
        double? _adValue;

        /// <summary>
        /// 取得する箇所。
        /// </summary>
        public AdType Type
        {
            get
            {
                return _type;
            }
        }
        private readonly AdType _type;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="type">取得する箇所</param>
        public AdValueParser(AdType type)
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
            // 1B 3F 44 [XX] 00 [Number] 0x0A 00
            // Ex. A/DV resistance 33308 =>  "1B 3F 44 81 00 33308 0A 00"

            if (length < 7) // 7=ESC、?、D、00、CR、LF、00の個数
            {
                return new ParseResult(ParseStatus.Incomplete);
            }

            var receivedData = data.ToArray();
            string number = null;
            int firstIndex = 0;
            int endIndex = 0;

            // The last start index tried is length - 7, so the five header reads at i..i+4 stay
            // inside the buffer.
            for (int i = 0; i <= (length - 7); i++)
            {
                if (receivedData[i].Equals(0x1B) && receivedData[i + 1].Equals(0x3F) && receivedData[i + 2].Equals(0x44)
                    && receivedData[i + 3].Equals((byte)Type) && receivedData[i + 4].Equals(0x00))
                {
                    firstIndex = i + 5;

                    // This searches for the 0A 00 pair. Because j starts at firstIndex, the first
                    // check of j - 1 looks at the header's trailing 00.
                    for (int j = firstIndex; j < length; j++)
                    {
                        if (receivedData[j - 1].Equals(0x0A) && receivedData[j].Equals(0x00))
                        {
                            // endIndex is the last number byte. For 1B 3F 44 81 00 '33308' 0A 00,
                            // firstIndex is 5, the terminating 00 is at j = 11 and endIndex is 9,
                            // so five bytes are taken and the range is (0, 9 - 5 + 8) = (0, 12).
                            endIndex = j - 2;
                            var parameterBytes = (data.Skip(firstIndex).Take(endIndex - firstIndex + 1)).ToArray();
                            number = Encoding.ASCII.GetString(parameterBytes);
                            break;
                        }
                    }

                    // The first header match decides the outcome, so a missing terminator gives
                    // Incomplete without scanning further.
                    if (number == null)
                    {
                        return new ParseResult(ParseStatus.Incomplete);
                    }

                    double convertNumber;
                    // Empty text, as when 0A 00 directly follows the header, or non-numeric text
                    // makes the reply a Failure.
                    if (!double.TryParse(number, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out convertNumber))
                    {
                        return new ParseResult(ParseStatus.Failure);
                    }
                    this.AdValue = convertNumber;

                    // The returned range covers the header, the number bytes and the terminator.
                    return new ParseResult(ParseStatus.Success, new Range(i, endIndex - firstIndex + 8));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
