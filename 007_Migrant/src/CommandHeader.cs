/*
 * Command header text: a type code of width 4 and a device number of width 3.
 */
namespace Migrant
{
    public class CommandHeader
    {
        [Length(4)]
        public string 类型码 { get; set; }
        [Length(3)]
        public Code 点菜机机号 { get; set; }
    }
}
