namespace IxteRel
{
	// 水平填充方式
	public enum EFillType
	{
		/// <summary>
		/// Members are implicit 0 to 3, so NoFill is the default value.
		/// </summary>
		NoFill,								//!<不填充
		ForwardFill,						//!<正向填充
		ReverseFill,						//!<反向填充
		TwoWayFill							//!<双向填充
	};

}
