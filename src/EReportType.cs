namespace IxteRel
{
	// 报告打印类型
	public enum EReportType
	{
		/// <summary>
		/// Only Single is fixed at 0; Project and Summary follow as 1 and 2.
		/// </summary>
		Single = 0,		// 单个检测结果
		Project,		// 工程检测结果
		Summary			// 检测汇总结果
	}
}
