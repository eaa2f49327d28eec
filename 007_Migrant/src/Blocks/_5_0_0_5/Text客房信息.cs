/*
 * Holds a room's UID as a Code and its 房号 as a string, tagged with lengths of 10 and 5.
 */
using Migrant;

namespace Migrant.Blocks._5_0_0_5
{
    public class Text客房信息
    {
        private Code _UID;
        [Length(10)]
        public Code UID
        {
            get { return _UID; }
            set { _UID = value; }
        }

        private string _房号;
        [Length(5)]
        public string 房号
        {
            get { return _房号; }
            set { _房号 = value; }
        }


    }
}
