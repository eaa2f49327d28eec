namespace Migrant
{
    /// <summary>
    /// 一般助记码。字符组成如下：
    /// A-Z(带音符的大写)
    /// a-z(带音符的小写)
    /// 0-9(阿拉伯数字)
    /// (空格)
    /// </summary>
    public class MixedMnemonicCode : Text
    {
        public static implicit operator MixedMnemonicCode(string value)
        {
            // Wraps the string as it is; the character set in the summary is not checked here.
            return new MixedMnemonicCode(){ Value = value };
        }
    }
}
