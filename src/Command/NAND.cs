/*
 * Two NAND byte codes: Temp is 48 and Check is 49.
 */
namespace MivaDex.StarCommandManager.Command
{
	public enum NAND : byte
	{
		Temp  = 48,
		Check = 49
	}
}
