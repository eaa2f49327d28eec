/*
 * Converts a Bits查房结束 command into a Text查房 record for the CommandReHint base by copying 包房号, 工号
 * and 时间.
 */
namespace Migrant.Blocks._7_1_0_1
{
    public class Command查房结束 : Base.CommandReHint<Bits查房结束, Text查房>
    {
        protected override Text查房 Convert(Bits查房结束 parameters)
        {
            return new Text查房
                {
                    包房号 = parameters.包房号,
                    工号 = parameters.工号,
                    时间 = parameters.时间,
                };
        }
    }
}
