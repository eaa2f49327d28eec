/*
 * Looks up the items ordered under a wristband number. It sends 手牌号 and reads back a header row
 * with location type and number, followed by one row per item. Each item row is copied into
 * Bits已点项目.
 */
using Migrant.Blocks.Base;
using Migrant.Blocks._3_0;

namespace Migrant.Blocks._7_1_0_1
{
    public class Command已点项目查询 :Download<Bits已点项目查询,Text手牌, TextResult已点项目查询, Text已点项目, BitsResult已点项目查询, Bits已点项目>
    {
        protected override Text手牌 Convert(Bits已点项目查询 parameters)
        {
            return new Text手牌
            {
                手牌号=parameters.手牌号
            };
        }

		/// <summary>
		/// Only the location fields of the header are kept, alongside the converted items.
		/// </summary>
		protected override BitsResult已点项目查询 ReturnResult(TextResult已点项目查询 resultHeader, Bits已点项目[] items)
        {
            return new BitsResult已点项目查询
            {
                地点类型=resultHeader.地点类型,
                地点编号=resultHeader.地点编号,
                Items=items
            };
        }

        /// <summary>
        /// item.标记 decides how 项目编号或名称 is read: as a code when true, otherwise as text.
        /// </summary>
        protected override Bits已点项目 Convert(Text已点项目 item)
        {
            return new Bits已点项目
            {
                项目编号或名称=item.标记?new Or<Code,string>( item.项目编号或名称.GetCode()):new Or<Code,string>( item.项目编号或名称.GetText()),
                流水号=item.流水号,
                数量=item.数量,
                手单号=item.手单号,
                服务员编号1=item.服务员编号1,
                服务员编号2=item.服务员编号2,
                技师编号1=item.技师编号1,
                技师编号2=item.技师编号2,
                技师编号3=item.技师编号3,
                技师编号4=item.技师编号4,
                技师编号5=item.技师编号5,
                项目标识=item.项目标识
            };

        }
    }
}
