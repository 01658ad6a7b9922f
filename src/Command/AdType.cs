namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// AD conversion channels, each sent as one ASCII character.
    /// </summary>
    public enum AdType : byte
    {
        /// <summary>
        /// Supply Voltage
        /// </summary>
        VM = (byte)'0',
        /// <summary>
        /// Head Detect
        /// </summary>
        HDTH = (byte)'1',
        /// <summary>
        /// Black Mark +
        /// </summary>
        SNSPE = (byte)'2',
        /// <summary>
        /// Black Mark -
        /// </summary>
        SNSNE = (byte)'3',
        /// <summary>
        /// Head High Temperature
        /// </summary>
        HeadHighTemp = (byte)'4',
        /// <summary>
        /// Board High Temperature
        /// </summary>
        BoardHighTemp = (byte)'5',
        /// <summary>
        /// Dot Missing
        /// </summary>
        DotMissing = (byte)'6',
        /// <summary>
        /// Gap Sensor
        /// </summary>
        GapSensorVoltage = (byte)'8',
        /// <summary>
        /// This value sits out of order in the list, but its code '7' falls between DotMissing '6'
        /// and GapSensorVoltage '8'.
        /// </summary>
        PaperWidth = (byte)'7',
        /// <summary>
        /// Ambient Temperature
        /// </summary>
        AmbientTemp = (byte)'9',
        /// <summary>
        /// Board High Temperature Calibration 1
        /// </summary>
        BoardHighTempCalibration1 = (byte)':',
        /// <summary>
        /// Board High Temperature Calibration 2
        /// </summary>
        BoardHighTempCalibration2 = (byte)';',
    }
}
