/*
 * Declares an empty class with no base type or members.
 */
namespace Migrant.Blocks._7_1_0_1
{
    public class Download包房状态
    {
    }
}
