/*
 * Maps a Bits重量确认上传 message to a TextTable header and one Text重量确认上传Item per entry of its Items
 * array, through three overrides of the CommandDetailReHint base.
 */
using Migrant.Blocks.Base;
using Migrant.Blocks._7_0;


namespace Migrant.Blocks._7_0
{
    public class Command重量确认上传 : CommandDetailReHint<Bits重量确认上传, Bits重量确认上传Item, TextTable, Text重量确认上传Item>
    {
        protected override TextTable Convert(Bits重量确认上传 parameters)
        {
            // The header carries only 台号; no other field of the message is copied here.
            return new TextTable { 台号 = parameters.台号 };
        }

        protected override Bits重量确认上传Item[] GetItems(Bits重量确认上传 parameters)
        {
            return parameters.Items;
        }

        protected override Text重量确认上传Item Convert(Bits重量确认上传 header, Bits重量确认上传Item 明细, int index)
        {
            // The header and index arguments go unused; each item is built from its own four
            // fields alone.
            return new Text重量确认上传Item { 菜品流水号 = 明细.菜品流水号, 菜品号 = 明细.菜品号, 数量 = 明细.数量, 辅助数量 = 明细.辅助数量 };
        }
    }
}
