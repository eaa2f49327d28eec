using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Drink products: the row of dbo.Drink (one per product and language) and its data methods,
    /// in the shape of SeasonDish and Cigarette.
    /// </summary>
    public partial class Drink
    {
        /// <summary>
        /// 修改名称 (the Chinese row)
        /// </summary>
        public bool Update(Guid productID, string name)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    Drink v = db.Drink.Where(x => x.ProductId == productID && x.LanguageId == "zh-cn").SingleOrDefault();
                    v.Name = name;
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }
    }
}
