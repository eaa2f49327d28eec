/*
 * Defines the fixed-width text form of a room repair report and a command that builds it from
 * Bits客房报修.
 */
using Migrant.Blocks.Base;

namespace Migrant.Blocks._5_0_0_5
{
    public class Text客房报修
    {
        [Length(10)]
        public Code UID { get; set; }

        [Length(5)]
        public string 房号 { get; set; }

        [Length(4)]
        public string 报修设备编码 { get; set; }

        [Length(3)]
        public string 故障描述编码 { get; set; }

        [Length(40)]
        public string 故障描述 { get; set; }

        [Length(1)]
        public bool 维护房标识 { get; set; }

        [Length(8)]
        public Code 流水号 { get; set; }


    }
    public class Command客房报修 : CommandReHint<Bits客房报修, Text客房报修>
    {
        /// <summary>
        /// Fields are copied one-to-one by name. A field added to both classes must also be
        /// assigned here, or the text form keeps its default value. For string fields the value is
        /// not checked against its Length.
        /// </summary>
        protected override Text客房报修 Convert(Bits客房报修 parameters)
        {
            return new Text客房报修
                   {
                       UID = parameters.UID,
                       房号 = parameters.房号,
                       报修设备编码 = parameters.报修设备编码,
                       故障描述编码 = parameters.故障描述编码,
                       故障描述 = parameters.故障描述,
                       维护房标识 = parameters.维护房标识,
                       流水号=parameters.流水号

                   };
        }
    }
}
