/*
 * Specializes FactoryStateParser for the Bluetooth connection check. It fixes Type to
 * FactoryState.BluetoothConnection and turns the result bytes it is given into a
 * BluetoothConnection value stored in Result, whose getter throws until a value is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// Bluetooth接続状態の応答データを解析する<see cref="ICommandParser"/>の実装
    /// </summary>
    public class BluetoothConnectionStateParser : FactoryStateParser
    {
        private readonly FactoryState _type = FactoryState.BluetoothConnection;

        public override FactoryState Type { get { return _type; } }

        /// <summary>
        /// 指定した工場通電チェックを要求するコマンドによって得られる結果。
        /// </summary>
        public BluetoothConnection Result
        {
            get
            {
                if (this._result != null)
                {
                    return (BluetoothConnection)this._result;
                }
                throw new InvalidOperationException("Parse has not succeeded.");
            }
            protected set
            {
                this._result = value;
            }
        }
        BluetoothConnection? _result;

        protected override void SetResult(IEnumerable<byte> result)
        {
            // Only a single byte 0x30 or 0x31 is recognized. An empty sequence, a longer payload
            // or any other byte yields Unknown, so every call sets Result.
            if (result.SequenceEqual(new byte[] { 0x30 }))
            {
                Result = BluetoothConnection.Disconnected;
            }
            else if (result.SequenceEqual(new byte[] { 0x31 }))
            {
                Result = BluetoothConnection.Connected;
            }
            else
            {
                Result = BluetoothConnection.Unknown;
            }
        }
    }
}
