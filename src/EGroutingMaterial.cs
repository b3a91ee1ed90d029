namespace IxteRel
{
	public enum EGroutingMaterial
	{
		/// <summary>
		/// Mortar is 0 and therefore the default material.
		/// </summary>
		Mortar,			// 砂浆
		Resin,			// 树脂
		CementPaste,	// 水泥浆
		ChemicalPulp	// 化浆
	}
}
