namespace IxteRel
{
	public enum EPropertiesType
	{
		/// <summary>
		/// None is -1 so the real properties run from 0 to Max - 1, usable as array indexes.
		/// </summary>
		None = -1,
		AnchorType = 0,             // 锚杆类型
		GroutingMaterial = 1,       // 灌浆料
		RockGrade = 2,              // 围岩等级
		PreAnchorLength = 3,        // 预锚长度
		AnchorLength = 4,           // 已锚长度
		ExposedLength = 5,          // 外漏长度
		FreeLength = 6,             // 自由长度
		LengthEvaluation = 7,       // 长度判定
		Compactness = 8,            // 密实度
		CompactnessGrade = 9,       // 密实度等级
		AnchoringGrade = 10,        // (常用于圆锚)锚固等级

		/// <summary>
		/// Max must stay last: it equals 11, the count of real properties.
		/// </summary>
		Max,
	}
}
