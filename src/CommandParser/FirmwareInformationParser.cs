/*
 * Abstract base that holds a firmware name and version for subclasses to fill in while parsing. It
 * adds no request or parse logic of its own, and each getter throws until its value has been set.
 */
using System;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// A command parser that retrieves firmware information.
    /// </summary>
    public abstract class FirmwareInformationParser : CommandParser
    {
        private string _name;
        public string Name
        {
            get
            {
                if (_name == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _name;
            }
            protected set { _name = value; }
        }

        private string _version;
        public string Version
        {
            get
            {
                if (_version == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _version;
            }
            protected set { _version = value; }
        }
    }
}
