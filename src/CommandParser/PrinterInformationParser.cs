/*
 * Parses the printer information reply into a dictionary keyed by PrinterInformation.
 * RequestCommands returns request bytes built once per instance. Parse looks for a seven-byte ESC
 * GS ')' 'I' header and reads ASCII text up to an LF NUL pair. It splits the text on commas,
 * matches each item to a key prefix such as "PrHwV=" from the static table and stores the rest of
 * the item as the value. Informations throws until a Parse has found complete text, and each
 * successful Parse replaces the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class PrinterInformationParser : CommandParser
    {
        /// <summary>
        /// Every key ends in '=' and holds no other '=', so no key is a prefix of another and at
        /// most one key can match an item.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, PrinterInformation> targetStringDictionary;

        private readonly IReadOnlyList<byte> _commands = PrinterInformationCommand.CreateRequestInformation().ToList();
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                return _commands;
            }
        }

        public Dictionary<PrinterInformation, string> Informations
        {
            get
            {
                if (_informations == null)
                {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _informations;
            }

            private set
            {
                _informations = value;
            }
        }
        
        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            // Nine bytes is the seven-byte header plus the LF NUL ending.
            if (length < 9)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }
            byte[] array = data.ToArray();
            
            string informationString = null;
            int resultIndex = 0;
            int resultLastIndex = 0;

            // The last start tried is length - 9, so a full header plus the LF NUL still fits
            // after it.
            for (int i = 0; i <= length - 9; i++)
            {
                if ((array[i] == (byte)ControlCode.Esc)
                    && (array[i + 1] == (byte)ControlCode.GS)
                    && (array[i + 2] == 0x29)
                    && (array[i + 3] == 0x49/* I */)
                    && (array[i + 4] == 0x01/* PL */)
                    && (array[i + 5] == 0x00)
                    && (array[i + 6] == 0x31/* 1 */))
                {
                    // Item text starts right after the '1' byte that closes the header.
                    resultIndex = i + 7;

                    for (int j = resultIndex; j < length; j++)
                    {
                        // resultLastIndex is the last text byte, two positions before the NUL.
                        if ((array[j - 1] == (byte)ControlCode.LF) && (array[j] == 0))
                        {
                            resultLastIndex = j - 2;
                            // For 9 text bytes at i + 7 to i + 15, with LF and NUL at i + 16 and i
                            // + 17, Take copies 9 bytes and the returned range counts 18.
                            var informationRawData = data.Skip(resultIndex).Take(resultLastIndex - resultIndex + 1).ToArray();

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

            // The dictionary is set only once complete text is found, so an Incomplete result
            // keeps the previous one.
            Informations = new Dictionary<PrinterInformation, string>();

            // Items that match no prefix in the table are dropped.
            var itemStrings = informationString.Split(',');

            foreach (var itemString in itemStrings)
            {
                foreach (var keyValue in targetStringDictionary)
                {
                    var targetString = keyValue.Key;
                    var information = keyValue.Value;

                    if (!itemString.StartsWith(targetString))
                    {
                        continue;
                    }

                    // For the item "PrHwV=1.0" the value is "1.0"; trailing NULs are trimmed from
                    // the value.
                    var value = itemString.Substring(targetString.Length).TrimEnd('\0');
                    // Dictionary.Add throws ArgumentException if the same prefix appears twice in
                    // one reply, so Parse then throws instead of returning a result.
                    Informations.Add(information, value);
                    break;
                }
            }
            // The range covers the seven-byte header, the item text and the LF NUL ending.
            return new ParseResult(ParseStatus.Success, new Range(resultIndex - 7, resultLastIndex - resultIndex + 10));
        }

        private Dictionary<PrinterInformation, string> _informations;

        static PrinterInformationParser()
        {
            targetStringDictionary = new Dictionary<string, PrinterInformation>
            {
                {"PrHwV=", PrinterInformation.HardwareVersion},
                {"PrErL=", PrinterInformation.ErrorLog},
                {"PrSrN=", PrinterInformation.ProductSerialNumber},
                {"BtDvN=", PrinterInformation.BluetoothDeviceName},
                {"BtMdN=", PrinterInformation.BluetoothModuleName},
                {"BtAtC=", PrinterInformation.BluetoothAutoConnection},
                {"PrBoV=", PrinterInformation.FirmwareVersionBoot},
                {"PrFc1=", PrinterInformation.FactoryInformation1},
                {"PrFc2=", PrinterInformation.FactoryInformation2},
                {"PrFc3=", PrinterInformation.FactoryInformation3},
                {"PrPcS=", PrinterInformation.PcbSerialNumber},
                {"PrCsN=", PrinterInformation.CheckSheetNumber},
                {"PrRk1=", PrinterInformation.PrimeForRsaIsRegistered1},
                {"PrRk2=", PrinterInformation.PrimeForRsaIsRegistered2},
                {"PrRk3=", PrinterInformation.PrimeForRsaIsRegistered3},
                {"PrRk4=", PrinterInformation.PrimeForRsaIsRegistered4},
                {"PrRk5=", PrinterInformation.PrimeForRsaIsRegistered5},
                {"PrRc1=", PrinterInformation.PrimeForRsaCrc1},
                {"PrRc2=", PrinterInformation.PrimeForRsaCrc2},
                {"PrRc3=", PrinterInformation.PrimeForRsaCrc3},
                {"PrRc4=", PrinterInformation.PrimeForRsaCrc4},
                {"PrRc5=", PrinterInformation.PrimeForRsaCrc5},
                {"BtAdS=", PrinterInformation.BluetoothAddress},
                {"LaNmA=", PrinterInformation.MacAddress},
                {"UsSrN=", PrinterInformation.UsbSerialNumber},
                {"ScCrC=", PrinterInformation.ScfCrcCurrent},
                {"ScCrF=", PrinterInformation.ScfCrcFactory},
                {"ScCrD=", PrinterInformation.ScfCrcDefault},
                {"WLanDvN=",PrinterInformation.WirelessLanDeviceName},
                {"WLanMac=",PrinterInformation.WirelessLanMacAddress},
                {"WLanMdN=",PrinterInformation.WirelessLanModuleName},
                {"WLanChT=",PrinterInformation.WirelessLanChanel},
                {"WLanFwV=",PrinterInformation.WirelessLanFirmwareVersion},
                {"PrMdL=",PrinterInformation.PrinterModel},
            };
        }
    }
}
