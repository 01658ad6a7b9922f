/*
 * Names the ASCII control bytes 0x00 through 0x1F, so response parsers can compare frame bytes
 * such as Esc, GS and LF by name.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum ControlCode : byte
    {
        Nul = 0x00,
        Soh = 0x01,
        Stx = 0x02,
        Etx = 0x03,
        Eot = 0x04,
        Enq = 0x05,
        Ack = 0x06,
        Bel = 0x07,
        BS  = 0x08,
        HT  = 0x09,
        LF  = 0x0A,
        VT  = 0x0B,
        FF  = 0x0C,
        CR  = 0x0D,
        SO  = 0x0E,
        SI  = 0x0F,
        Dle = 0x10,
        DC1 = 0x11,
        DC2 = 0x12,
        DC3 = 0x13,
        DC4 = 0x14,
        Nak = 0x15,
        Syn = 0x16,
        Etb = 0x17,
        Can = 0x18,
        EM  = 0x19,
        Sub = 0x1A,
        /// <summary>
        /// 0x1B opens the response frames that the parsers search for.
        /// </summary>
        Esc = 0x1B,
        FS  = 0x1C,
        GS  = 0x1D,
        RS  = 0x1E,
        US  = 0x1F,
    }
}
