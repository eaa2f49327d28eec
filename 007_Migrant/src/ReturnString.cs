/*
 * Carries a string Content together with the Code Address it belongs to.
 */
namespace Migrant
{
    public class ReturnString
    {
        public Code Address { get; set; }
        public string Content { get; set; }
    }
}
