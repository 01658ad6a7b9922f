/*
 * Interprets the DHCP condition factory state reply. The base class builds the request from Type,
 * finds the reply, and passes its payload bytes to SetResult. SetResult maps them to a
 * DhcpCondition, which Result then exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class DhcpConditionParser : FactoryStateParser
    {
        private readonly FactoryState _type = FactoryState.DhcpCondition;
        public override FactoryState Type
        {
            get { return _type; }
        }

        private DhcpCondition? _result;
        public DhcpCondition Result
        {
            get
            {
                if (_result == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _result.Value;
            }
            protected set { _result = value; }
        }

        /// <summary>
        /// Only a payload of exactly one byte, 0x30 or 0x31, is recognised; an empty or longer
        /// payload, or any other byte, becomes Unknown.
        /// </summary>
        protected override void SetResult(IEnumerable<byte> result)
        {
            if (result.SequenceEqual(new byte[] { 0x30 }))
            {
                Result = DhcpCondition.NotObtained;
            }
            else if (result.SequenceEqual(new byte[] { 0x31 }))
            {
                Result = DhcpCondition.Obtained;
            }
            else
            {
                Result = DhcpCondition.Unknown;
            }
        }
    }
}
