using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Extra prices of a product (other units or portions): the row of dbo.ProductPrice.
    /// </summary>
    public partial class ProductPrice
    {
        public List<ProductPrice> List(Guid productId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.ProductPrice.Where(x => x.ProductId == productId).OrderBy(x => x.ID).ToList();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }
    }
}
