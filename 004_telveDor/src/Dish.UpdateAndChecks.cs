/*
 * Adds, updates and checks dish and product records through a LINQ to SQL dbDataContext opened
 * from ConnectString for each call. Writes mostly go through stored-procedure methods on the
 * context, and a return value of 0 is read as success and mapped to true. The one-argument name
 * update instead loads the Chinese-language row and saves it with SubmitChanges. Most failures are
 * passed to SetError and turned into false. The code-check methods swallow exceptions without
 * recording them, and clearData rethrows.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Data.Linq;
namespace telveDor
{
	public partial class Dish : Base
	{
        /// <summary>
        /// A single shared instance whose empty property name, by the ComponentModel convention,
        /// signals that any or all properties may be changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);


        /// <summary>
        /// Passes every dish field to the DishUpdate procedure in one call and returns true only
        /// when it returns 0; any other value gives false without recording an error.
        /// </summary>
        public bool Update(Guid productID, string name, string languageID, Guid departmentID,
                    string brief, string material, string recipes, string dishVoiceFile, decimal calorie,
                    string uints, string comment, bool isRecommend, byte type, decimal salePrice,
                    string productNo, Guid productTypeId, byte saleStatus
                    , decimal departmentPrice,
                    bool departmentRecommend,
                     byte relationshipType, byte priceDisplayPosition, string priceDisplayColor, string guestRequest, bool isByWeight, int orderNo)
        {
            try
            {
                // The using block disposes the context once the procedure returns, whichever
                // branch exits.
                using (dbDataContext xDB = new dbDataContext(this.ConnectString))
                {
                    if (xDB.DishUpdate(productID, name, languageID, departmentID,
                         brief, material, recipes, dishVoiceFile, calorie,
                         uints, comment, isRecommend, type, salePrice,
                         productNo, productTypeId, saleStatus,
                         departmentPrice, departmentRecommend,
                          relationshipType, priceDisplayPosition, priceDisplayColor, guestRequest, isByWeight, orderNo) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                };
            }
            catch (Exception e)
            {

                // Records the exception with an empty message, so callers see false both here and
                // when the procedure returns non-zero.
                SetError("", e);
                return false;
            }
        }
        /// <summary>
        /// 更新中文名称
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Update(Guid productID, string name)
        {
            try
            {
                using (dbDataContext xDB = new dbDataContext(this.ConnectString))
                {
                    // Only the "zh-cn" row of the product is changed. SingleOrDefault throws when
                    // more than one such row exists, and yields null when none does, which makes
                    // the next line throw; both cases end in the catch and return false.
                    Dish dish = xDB.Dish.Where(x => x.ProductId == productID && x.LanguageId == "zh-cn").SingleOrDefault();
                    dish.Name = name;
                    // Writes the tracked Name change back; nothing reaches the database before
                    // this call.
                    xDB.SubmitChanges();
                    return true;
                };
            }
            catch (Exception e)
            {

                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// 检测菜品是否可以被删除
        /// </summary>
        /// <param name="departmentId"></param>
        /// <param name="pruductId"></param>
        /// <returns></returns>
        public bool CheckDelete(Guid departmentId, Guid pruductId)
        {
            try
            {
                dbDataContext xDBContext = new dbDataContext(this.ConnectString);
                // Selects the department–product link rows for this pair; the query runs only when
                // Count is called below.
                var res = xDBContext.DepartmentProduct.Where(x => x.DepartmentID == departmentId && x.ProductId == pruductId);
                // Returns true when at least one link exists, for example one matching row gives
                // true and none gives false.
                if (res.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {

                SetError("", e);
                return false;
            }
        }

        public bool CheckByCode(string code)
        {
            try
            {
                dbDataContext dbContext = new dbDataContext(this.ConnectString);
                // Matches any product with a positive Status and this ProductNo, regardless of
                // department.
                var query = from c in dbContext.Product
                            where c.Status > 0 && c.ProductNo == code
                            select c;
                if (query.FirstOrDefault() != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Errors are dropped without SetError, so a failed query reads the same as "code
                // not found".
                return false;
            }
        }

        /// <summary>
        /// 检查编码是否重复
        /// </summary>
        /// <param name="departmentId"></param>
        /// <param name="code"></param>
        /// <param name="product"></param>
        /// <returns></returns>

        public bool CheckByCode(Guid departmentId, string code, ref Product product)
        {
            try
            {
                dbDataContext xDb = new dbDataContext(ConnectString);
                // The Contains over DepartmentProduct limits matches to products linked to
                // departmentId; both parts are translated into one SQL query.
                var query = from c in xDb.Product
                            where c.Status > 0
                                  && c.ProductNo == code
                                  && xDb.DepartmentProduct.Where(y => y.DepartmentID == departmentId).Select(y => y.ProductId).Contains(c.ProductId)
                            select c;
                if (query.FirstOrDefault() != null)
                {
                    // FirstOrDefault runs the query a second time to fetch the row. The ref
                    // product is left untouched whenever false is returned.
                    product=query.FirstOrDefault();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        public bool clearData()
        {
            try
            {
                dbDataContext xDb = new dbDataContext(ConnectString);
                // Returns true only when the ClearData procedure returns 0.
                if(xDb.ClearData()==0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {

                // Rethrows with the original stack, unlike the other methods, so callers must
                // handle failures here.
                throw;
            }

        }

        public bool Add(string name, Guid departmentID, string
            uints, string productNo, Guid productTypeId, Guid cuisinessId)
        {
            try
            {
                using (dbDataContext xDB = new dbDataContext(this.ConnectString))
                {

                     // The procedure fills this nullable id through ref. Calling Value on a null
                     // result throws and is caught, which returns false.
                     Guid? productID=Guid.Empty;
                     if (xDB.TempDishAdd(ref productID, name, departmentID, uints
                         , productNo, productTypeId, cuisinessId) == 0)
                     {
                         // Stores the new id on this instance so callers can read ProductId after
                         // a successful Add.
                         this.ProductId = productID.Value;
                         return true;
                     }
                     else
                     {
                         return false;
                     }
                };
            }
            catch (Exception e)
            {

                SetError("", e);
                return false;
            }
 
        }

        /// <summary>
        /// Updates only the code, name and units through TempDishUpdate; 0 means success.
        /// </summary>
        public bool Update(Guid productID, string productNo, string name , string units)
        {
            try
            {
                using (dbDataContext xDB = new dbDataContext(this.ConnectString))
                {

                    if (xDB.TempDishUpdate(productID,productNo,  name , units) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                };
            }
            catch (Exception e)
            {

                SetError("", e);
                return false;
            }
 
        }
	}
}
