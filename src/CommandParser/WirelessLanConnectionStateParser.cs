/*
 * Turns the result bytes of the wireless LAN connection factory state into a WirelessLanConnection
 * value. Type reports which state this parser handles, and Result throws until SetResult has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class WirelessLanConnectionStateParser : FactoryStateParser
    {
        private readonly FactoryState _type = FactoryState.WirelessLanConnection;
        public override FactoryState Type
        {
            get
            {
                return _type;
            }
        }

        public WirelessLanConnection Result
        {
            get
            {
                if (_result == null)
                {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _result.Value;
            }

            protected set
            {
                _result = value;
            }
        }
        private WirelessLanConnection? _result;

        protected override void SetResult(IEnumerable<byte> result)
        {
            // Only a single '0' byte means Disconnected and a single '1' byte means Connected; an
            // empty result, any other byte or more than one byte gives Unknown.
            if (result.SequenceEqual(new byte[] { 0x30 }))
            {
                Result = WirelessLanConnection.Disconnected;
            }
            else if (result.SequenceEqual(new byte[] { 0x31 }))
            {
                Result = WirelessLanConnection.Connected;
            }
            else
            {
                Result = WirelessLanConnection.Unknown;
            }
        }
    }
}
