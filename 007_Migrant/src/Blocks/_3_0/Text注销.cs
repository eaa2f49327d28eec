/*
 * Text row for logout, carrying one device code declared with Length(10).
 */
namespace Migrant.Blocks._3_0
{
    public class Text注销
    {
        [Length(10)]
        public Code 机器设备号 { get; set; }
    }
}
