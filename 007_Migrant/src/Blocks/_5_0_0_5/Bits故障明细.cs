namespace Migrant.Blocks._5_0_0_5
{
	/// <summary>
	/// 故障明细
	/// </summary>
	public class Bits故障明细
	{
		/// <summary>
		/// 编号
		/// </summary>
		[Migrant.GB2312(4)]
		public string 编号
		{
			get;
			set;
		}

		/// <summary>
		/// 名称
		/// </summary>
		[Migrant.GB2312(40)]
		public string 名称
		{
			get;
			set;
		}
	}
}
