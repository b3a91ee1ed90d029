/*
 * Left is explicitly 0, so Center and Right take 1 and 2.
 */
namespace IxteRel
{
	public enum ETextAlign
	{
		Left = 0,		// ...-|
		Center,			//	 |-...-|
		Right			//		 |-...
	}
}
