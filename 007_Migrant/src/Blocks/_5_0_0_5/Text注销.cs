/*
 * Text-side record holding a UID code of length 10 and a 工号 code of length 4.
 */
namespace Migrant.Blocks._5_0_0_5
{
    public class Text注销
    {

        [Length(10)]
        public Code UID
        {
            get;
            set;
        }

        [Length(4)]
        public Code 工号
        {
            get;
            set;
        }
    }
}
