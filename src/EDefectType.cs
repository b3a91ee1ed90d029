namespace IxteRel
{
	public enum EDefectType
	{
		/// <summary>
		/// None is zero, so an unset defect field reads as no defect.
		/// </summary>
		None = 0,	// 无缺陷
		NotDense = 1,	// 不密实
		AirPlasma = 2,	// 气浆
		Joint = 3		// 露节点
	}
}
