/*
 * Reads the printer's interface list reply into a list of enum values. RequestCommands holds the
 * request bytes, built once per instance. Parse scans for seven fixed header bytes, skips two more
 * and takes the ASCII text up to an LF NUL pair. It splits that text on commas and keeps each
 * token that exactly matches a name in the static table. InformationList throws until a Parse has
 * found complete text, and each successful Parse replaces the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class PrinerInterfaceListInformationParser : CommandParser
    {
        /// <summary>
        /// Maps each interface value to its exact reply token; because the table is keyed by the
        /// enum, it is searched by value with a linear scan.
        /// </summary>
        private static readonly IReadOnlyDictionary<PrinerInterfaceListInformation,string> interfaceNameDictionary;

        private readonly IReadOnlyList<byte> _commands = PrinerInterfaceListInformationCommand.CreateRequestInformation().ToList();
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                return _commands;
            }
        }

        public List<PrinerInterfaceListInformation> InformationList
        {
            get
            {
                if (_informationList == null)
                {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _informationList;
            }

            private set
            {
                _informationList = value;
            }
        }
        
        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            // Eleven bytes is the nine bytes before the list plus the LF NUL ending.
            if (length < 11)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }
            byte[] array = data.ToArray();
            
            string informationString = null;
            int resultIndex = 0;
            int resultLastIndex = 0;

            for (int i = 0; i <= length - 11; i++)
            {
                if ((array[i] == (byte)ControlCode.Esc)
                    && (array[i + 1] == (byte)ControlCode.GS)
                    && (array[i + 2] == 0x29)
                    && (array[i + 3] == 0x49/* I */)
                    && (array[i + 4] == 0x03/* PL */)
                    && (array[i + 5] == 0x00)
                    && (array[i + 6] == 0x33/* 3 */))
                {
                    // The two bytes after the '3' are not checked; the list text starts right
                    // after them.
                    resultIndex = i + 9;

                    for (int j = resultIndex; j < length; j++)
                    {
                        if ((array[j - 1] == (byte)ControlCode.LF) && (array[j] == 0))
                        {
                            resultLastIndex = j - 2;
                            var informationRawData = data.Skip(resultIndex).Take(resultLastIndex - resultIndex + 1).ToArray();

                            // Text is decoded as ASCII, so bytes above 0x7F become '?'.
                            informationString = Encoding.ASCII.GetString(informationRawData);
                            break;
                        }
                    }
                    // A header with no ending yet does not stop the scan; later start positions
                    // are still tried.
                    if (informationString != null)
                    {
                        break;
                    }
                }
            }

            if (informationString == null)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }

            // The list is created only once complete text is found, so an Incomplete result leaves
            // any earlier list in place.
            InformationList = new List<PrinerInterfaceListInformation>();

            // Tokens are compared in reply order with case-sensitive equality. Order is kept,
            // unknown names are dropped and a repeated name is added twice; for example,
            // "USB-B,BT,XYZ" gives USB_B, Bluetooth.
            var interfaceStrings = informationString.Split(',');

            foreach (var interfaceString in interfaceStrings)
            {
                foreach (var keyValue in interfaceNameDictionary)
                {
                    var interfaceInformation = keyValue.Key;
                    var interfaceName = keyValue.Value;

                    if (!interfaceString.Equals(interfaceName))
                    {
                        continue;
                    }

                    InformationList.Add(interfaceInformation);
                    break;
                }
            }
            // The range covers the nine bytes before the list, the list text and the LF NUL ending.
            return new ParseResult(ParseStatus.Success, new Range(resultIndex - 9, resultLastIndex - resultIndex + 12));
        }

        private List<PrinerInterfaceListInformation> _informationList;

        static PrinerInterfaceListInformationParser()
        {
            interfaceNameDictionary = new Dictionary<PrinerInterfaceListInformation, string>
            {
                {PrinerInterfaceListInformation.USB_A, "USB-A"},
                {PrinerInterfaceListInformation.USB_A_AOA, "USB-A-AOA"},
                {PrinerInterfaceListInformation.USB_A_SERIAL, "USB-A-Serial"},
                {PrinerInterfaceListInformation.USB_B, "USB-B"},
                {PrinerInterfaceListInformation.USB_C, "USB-C"},
                {PrinerInterfaceListInformation.USB_C_I, "USB-C-I"},
                {PrinerInterfaceListInformation.USB_C_AOA, "USB-C-AOA"},
                {PrinerInterfaceListInformation.Ethernet, "ETHERNET"},
                {PrinerInterfaceListInformation.Bluetooth_I, "BT-I"},
                {PrinerInterfaceListInformation.Bluetooth, "BT"},
                {PrinerInterfaceListInformation.WLan,"WLAN"},
            };
        }
    }
}
