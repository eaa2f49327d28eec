/*
 * Signals that no data could be read from the file. Only code in this assembly can create it.
 */
namespace Migrant
{
    public class MissingTextException : ReadTextException
    {
        internal MissingTextException()
            : base("没能从文件中读出数据!")
        {
        }
    }
}
