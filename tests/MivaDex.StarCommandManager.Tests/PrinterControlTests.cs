/*
 * Pins the exact bytes of the printer-control commands: cut, drawer drive, taken-sensor control
 * and status, hardware resets and the USB PD type. Each row pairs a built command with its
 * expected hex.
 */
using System.Collections.Generic;
using Xunit;
using MivaDex.StarCommandManager.Command;
using static MivaDex.StarCommandManager.Tests.Printer;

namespace MivaDex.StarCommandManager.Tests
{
    public class PrinterControlTests
    {
        /// <summary>
        /// Each row holds the command bytes already built and the hex they must equal.
        /// </summary>
        public static IEnumerable<object[]> Commands()
        {
            yield return new object[] { CutCommand.Star.CreateCut(CutType.Partial), "1B 64 33" };
            yield return new object[] { DKCommand.CreateDrive(DK.Type2), "1A" };
            yield return new object[] { TakenSensorCommand.CreateControl(TakenSensorControlType.Enabled), "1B 16 13 01" };
            yield return new object[] { TakenSensorCommand.CreateStatusContol(TakenSensorControlType.FollowMSW), "1B 16 14 FF" };
            yield return new object[] { ResetCommand.CreateHardwareReset(), "1B 3F 40 0A 00" };
            yield return new object[] { ResetCommand.CreateHardwareResetEscPos(), "1B 18 40 0A 00" };
            yield return new object[] { UsbPDCommand.CreateSetType(UsbPD.Charge), "1B 3F 42 31 00" };
        }

        [Theory]
        [MemberData(nameof(Commands))]
        public void ControlCommands_AreTheBytesThePrinterTakes(byte[] command, string expected)
        {
            Assert.Equal(Hex(expected), command);
        }
    }
}
