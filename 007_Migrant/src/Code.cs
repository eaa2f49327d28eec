/*
 * Wraps an identifier that keeps its original text and, when that text is non-empty, its 64-bit
 * integer value. Equality and hashing use only the text. A separate exception type signals
 * configuration errors.
 */
using System;
namespace Migrant
{
    public class Code
    {
        private Nullable<Int64> _value;

        private string _text;

        public Code(Int64 value)
        {
            _value = value;
            Text = value.ToString();
        }

        public Code(string value)
        {
            // Non-empty text must parse as Int64, or Convert.ToInt64 throws. For example, "0012"
            // gives the value 12 but keeps the text "0012".
            _value = string.IsNullOrEmpty(value) ? new Nullable<long>() : Convert.ToInt64(value);
            Text = value??string.Empty;
        }
        public string Text
        {
            get { return _text; }
            private set { _text = value; }
        }

        public bool HasValue
        {
            get { return _value.HasValue; }
        }

        public Int64 ToInteger()
        {
            // Throws InvalidOperationException for a Code built from a null or empty string,
            // because no value exists.
            return _value.Value;
        }

        public override string ToString()
        {
            return Text;
        }

        public static implicit operator Code(Int64 value)
        {
            return new Code(value);
        }

        public override bool Equals(object obj)
        {
            Code code = obj as Code;
            // Because the text is compared, Code("007") and Code(7) are unequal even though both
            // hold the value 7.
            return code!=null && Text.Equals(code.Text);
        }

        public override int GetHashCode()
        {
            return Text.GetHashCode();
        }
    }


    public class ConfigurationException:Exception
    {
        public ConfigurationException(string message):base(message)
        {
            
        }
    }
}
