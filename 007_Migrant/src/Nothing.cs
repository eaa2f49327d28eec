/*
 * Holds one shared, read-only Instance and declares no other members.
 */
namespace Migrant
{
    public class Nothing
    {
        public static readonly Nothing Instance=new Nothing();
    }
}
