/*
 * Holds a text value that only the constructor sets.
 */
namespace Migrant.BitsConverter.Converters
{
    public class DateTimeAndHint
    {
        public DateTimeAndHint(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
