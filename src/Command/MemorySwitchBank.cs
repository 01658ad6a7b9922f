/*
 * Byte codes that select a memory switch bank, with each value fitting in one byte.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum MemorySwitchBank : byte
    {
        Bank0 = 48,
        Bank1 = 49,
        Bank2 = 50,
        Bank3 = 51,
        Bank4 = 52,
        Bank5 = 53,
        Bank6 = 54,
        Bank7 = 55,
        Bank8 = 56,
        Bank9 = 57,
        /// <summary>
        /// Values jump from 57 to 65 here, so the banks do not form one unbroken range.
        /// </summary>
        BankA = 65,
        BankB = 66,
        BankC = 67,
        BankD = 68,
        BankE = 69,
        BankF = 70,
        /// <summary>
        /// BankO and BankR sit apart from the A–F run.
        /// </summary>
        BankO = 79,
        BankR = 82,
    }
}
