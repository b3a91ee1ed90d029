namespace IxteRel
{
	public enum EGroutingLabel
	{
		/// <summary>
		/// None sits at zero; each grade name swaps the dot for an underscore because identifiers
		/// can't contain one.
		/// </summary>
		None,		// 空
		M2_5,		// M2.5
		M3,			// M3
		M5,			// M5
		M7_5,		// M7.5
		M10,		// M10
		M12_5,		// M12.5
		M15,		// M15
		M20,		// M20
		M25,		// M25
		M30,		// M30
		M40			// M40
	}
}
