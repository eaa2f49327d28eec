/*
 * Four room commands that turn binary requests into text forms. The two detail commands convert
 * the header through Convert(parameters), take the item array from GetItems, and convert each item
 * through the three-argument Convert, which also gets the header and the item's index. The
 * room-change command copies three header fields. The status summary query carries no text fields
 * and gives its page number through GetBase.
 */
using Migrant.Blocks.Base;

namespace Migrant.Blocks._7_1_0_1
{
    public class Command查房开始 :
        CommandDetailReHint<Bits查房开始, Bits查房开始Item, Text查房, Text查房开始Item>
    {

        /// <summary>
        /// Returns the request's array itself. Whatever it holds, null or empty, goes straight to
        /// the base class.
        /// </summary>
        protected override Bits查房开始Item[] GetItems(Bits查房开始 parameters)
        {
            return parameters.明细项;
        }

        /// <summary>
        /// Each text item takes only 内容编号 from its binary item.
        /// </summary>
        protected override Text查房开始Item Convert(Bits查房开始 header, Bits查房开始Item 明细, int index)
        {
            return new Text查房开始Item
                   {
                       内容编号 = 明细.内容编号
                   };
        }

        /// <summary>
        /// The header copies the room, the staff number and the time.
        /// </summary>
        protected override Text查房 Convert(Bits查房开始 parameters)
        {
            return new Text查房
                   {
                       包房号 = parameters.包房号,
                       工号 = parameters.工号,
                       时间 = parameters.时间,
                   };
        }
    }

    public class Command换房 :
        CommandReHint<Bits换房, Text换房>
    {
        protected override Text换房 Convert(Bits换房 parameters)
        {
            return new Text换房
                   {
                       原包房号 = parameters.原包房号,
                       目标包房号 = parameters.目标包房号,
                       换房模式 = parameters.换房模式
                   };
        }
    }
    
    public class Command开房 :
        CommandDetailReHint<Bits开房, Bits手牌, Text开房, Text手牌>
    {

        /// <summary>
        /// The timed length is copied along with the room and the open mode.
        /// </summary>
        protected override Text开房 Convert(Bits开房 parameters)
        {
            return new Text开房
            {
                包房号 = parameters.包房号,
                开房模式 = parameters.开房模式,
                定时时长 = parameters.定时时长
            };
        }
        protected override Bits手牌[] GetItems(Bits开房 parameters)
        {
            return parameters.明细项;
        }

        /// <summary>
        /// Each hand tag becomes one Text手牌 carrying just its number.
        /// </summary>
        protected override Text手牌 Convert(Bits开房 header, Bits手牌 明细, int index)
        {
            return new Text手牌
            {
                手牌号 = 明细.手牌号
            };
        }
    }
    public class Command包房状态汇总 : QueryReText<Bits包房状态汇总, EmptyText>
    {
        protected override int GetBase(Bits包房状态汇总 parameters)
        {
            return parameters.查询页码;
        }

        protected override EmptyText Convert(Bits包房状态汇总 parameters)
        {
            // Every call returns the same shared EmptyText instance instead of building a new one.
            return EmptyText._Instance;
        }
    }
}
