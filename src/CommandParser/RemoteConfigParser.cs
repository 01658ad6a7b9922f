/*
 * Reads whether remote configuration is enabled from an 11-byte reply. RequestCommands holds
 * request bytes built once per instance. Parse looks for the reply frame and sets
 * IsEnableRemoteConfig, which throws until a frame is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class RemoteConfigParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _commands = RemoteConfigCommand.CreateRequestRemoteConfig().ToList();
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                return _commands;
            }
        }

        public bool IsEnableRemoteConfig
        {
            get
            {
                if (!_result.HasValue)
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
        private bool? _result;
        
        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 11)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }
            byte[] array = data.ToArray();
            
            for (int i = 0; i <= length - 11; i++)
            {
                // The frame is ESC GS ')' 'N', then the bytes 2, 0, 72 and 1, the value byte, and
                // LF NUL; only the value byte can vary.
                if ((array[i] == 27) && (array[i + 1] == 29) && (array[i + 2] == 41) && (array[i + 3] == 78) && (array[i + 4] == 2) && (array[i + 5] == 0) && (array[i + 6] == 72) && (array[i + 7] == 1) && (array[i + 9] == 10) && (array[i + 10] == 0))
                {
                    // Only a value of 1 means enabled; 0 or any other byte gives false.
                    IsEnableRemoteConfig = (array[i + 8] == 1);
                    return new ParseResult(ParseStatus.Success, new Range(i, 11));
                }
            }

            // No frame found gives Incomplete, never Failure.
            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
