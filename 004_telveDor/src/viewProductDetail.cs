using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    public partial class viewProductDetail
    {
        /// <summary>
        /// One page of the department's products for assigning them to the dish category
        /// cuisinesId (CuisinesStatus 0: not in it), of one product kind (type) and, unless
        /// productTypeId is Guid.Empty, one product type, in languageId, whose name or number
        /// contains keywords. count receives the number of matches.
        /// </summary>
        public List<ProductListByDepartmentAndCuisinesResult> QueryList(string keywords, Guid departmentId, Guid productTypeId, string languageId, Guid cuisinesId, int pageSize, int pageIndex, int type, ref int? count)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    var q = db.ProductListByDepartmentAndCuisines(departmentId, cuisinesId).ToList()
                        .Where(x => x.Type == type && x.LanguageId == languageId
                            && (productTypeId == Guid.Empty || x.ProductTypeId == productTypeId)
                            && (string.IsNullOrEmpty(keywords) || (x.Name ?? "").Contains(keywords) || (x.ProductNo ?? "").Contains(keywords)))
                        .ToList();
                    count = q.Count;
                    return q.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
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
