namespace IxteRel
{
	public enum EDefectGrade
	{
		/// <summary>
		/// Grades rise with severity, so numeric comparison orders them from None to Serious.
		/// </summary>
		None = 0,	// 无缺陷
		Minor = 1,	// 轻微
		Common = 2,	// 一般
		Serious = 3	// 严重
	}
}
