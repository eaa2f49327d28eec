/*
 * Declares a phone-number query with a 16-wide code field, and a merge-table command that builds
 * its text two-table by copying both table numbers from the bits input.
 */
using Migrant.Blocks.Base;
using System;

namespace Migrant.Blocks._3_10
{
    public class Text会员电话Query
    {
        [Length(16)]
        public Code 电话号 { get; set; } = null;
    }

    public class Command并台 : CommandReHint<BitsTwoTable, TextTwoTable>
    {


        protected override TextTwoTable Convert(BitsTwoTable parameters)
        {
            return new TextTwoTable()
            {
                台号1 = parameters.台号1,
                台号2 = parameters.台号2,
            };
        }
    }
}
