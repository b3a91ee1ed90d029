namespace IxteRel
{
	public enum EAnchorType
	{
		/// <summary>
		/// Values are fixed explicitly, so stored numbers keep their meaning if members are
		/// reordered.
		/// </summary>
		TotalLengthOfBond = 0,	// 全长粘锚
		SelfDrill = 1,			// 自钻式
		EndAnchoring = 2,		// 端头锚固
		Friction = 3,			// 摩擦型
		HollowGrouting = 4,		// 中空注浆
	}
}
