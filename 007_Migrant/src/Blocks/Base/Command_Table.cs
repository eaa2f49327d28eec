/*
 * Two table commands build a TextTable carrying only the table number. The query variant also
 * reports the page number through GetBase.
 */
namespace Migrant.Blocks.Base
{
    public class CommandTableReHint : CommandReHint<BitsTable, TextTable>
    {
        protected override TextTable Convert(BitsTable parameters)
        {
            return new TextTable
                {
                    台号 = parameters.台号
                };
        }
    }
    public class CommandTableQuery : QueryReText<BitsTableQueryWithByte, TextTable>
    {
        /// <summary>
        /// The one-byte page field feeds the base query's GetBase.
        /// </summary>
        protected override int GetBase(BitsTableQueryWithByte parameters)
        {
            return parameters.查询页码;
        }

        protected override TextTable Convert(BitsTableQueryWithByte parameters)
        {
            return new TextTable
                {
                    台号 = parameters.台号
                };
        }
    }
    /// <summary>
    /// The binary query layout pairs a BCDCode table number of length 4 with a one-byte integer
    /// page number.
    /// </summary>
    public class BitsTableQueryWithByte
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }

        [Integer(IntegerBtyes._1)]
        public int 查询页码 { get; set; }
    }

}
