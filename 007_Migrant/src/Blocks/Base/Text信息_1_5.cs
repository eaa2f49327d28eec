namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 菜品信息文本
    /// </summary>
    public class Text信息_1_5
    {
        /// <summary>
        /// 菜品编号
        /// </summary>
        [Length(4)]
        public Code 编号
        {
            get;
            set;
        }

        /// <summary>
        /// 菜品名称
        /// </summary>
        [Length(10)]
        public string 名称
        {
            get;
            set;
        }
    }
}
