/*
 * Only one RAM byte code is defined: Type1, with value 48.
 */
namespace MivaDex.StarCommandManager.Command
{
	public enum RAM : byte
	{   
		Type1 = 48,
	}
}
