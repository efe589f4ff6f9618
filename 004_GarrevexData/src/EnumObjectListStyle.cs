/*
 * A three-valued setting numbered True 0, False 1 and Disable 2.
 */
namespace Garrevex.Data
{
	public enum EnumObjectListStyle
	{				
		True = 0,
		False = 1,
		Disable=2
	}
}
