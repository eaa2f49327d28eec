/*
 * Carries one dish's number, name, price, unit and an orderable flag as a mutable record; every
 * property reads or writes its backing field directly, with no checks or conversion.
 */
namespace VELTELIX.CssHotel
{
    internal class DishInfo
    {
        // 菜品编号 菜品名称 菜品单价 菜品单位 是否不可点
        private string dishNo;
        private string dishName;
        /// <summary>
        /// Price is held as text, so no numeric format is enforced here and any arithmetic needs
        /// parsing first.
        /// </summary>
        private string dishPrice;
        private string dishUnit;
        /// <summary>
        /// Defaults to false, so a new instance counts as orderable until set.
        /// </summary>
        private bool dishCannotOrder;
        public string DishNo
        {
            get
            {
                return this.dishNo;
            }
            set
            {
                this.dishNo = value;
            }
        }

        public string DishName
        {
            get
            {
                return this.dishName;
            }
            set
            {
                this.dishName = value;
            }
        }

        public string DishPrice
        {
            get
            {
                return this.dishPrice;
            }
            set
            {
                this.dishPrice = value;
            }
        }

        public string DishUnit
        {
            get
            {
                return this.dishUnit;
            }
            set
            {
                this.dishUnit = value;
            }
        }

        public bool DishCannotOrder
        {
            get
            {
                return this.dishCannotOrder;
            }
            set
            {
                this.dishCannotOrder = value;
            }
        }
    }
}
