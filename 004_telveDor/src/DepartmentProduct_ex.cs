/*
 * Adds data operations to the DepartmentProduct entity. Each method builds its own dbDataContext
 * from ConnectString, then either queries the DepartmentProduct or Product tables or calls a
 * stored-procedure wrapper. Errors are not thrown to callers: each catch passes the exception to
 * SetError and returns false, 0 or null. The toggle methods read a tracked row, flip one field and
 * call SubmitChanges. Load and LoadProduct copy fields from a matching row onto the calling
 * instance, so that instance acts as both a query handle and a value holder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace telveDor
{
    public partial class DepartmentProduct
    {
        /// <summary>
        /// Only the connection string is stored. Every method below reads it to open its own data
        /// context, so it must be set before any of them is called.
        /// </summary>
        public DepartmentProduct(string conn)
        {
            ConnectString = conn;
        }
        /// <summary>
        /// This property has no Column attribute, so LINQ to SQL neither reads nor writes it; it
        /// lives only in memory.
        /// </summary>
        public bool IsSelected { get; set; }
        /// <summary>
        /// 确认分店是否有该商品的权限
        /// </summary>
        public bool CheckRight(Guid departmentId, Guid productId,int relationshipType)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // Count becomes a SQL COUNT over rows matching all three values. A false result
                // can mean either no such row or a failed query, because the catch also returns
                // false.
                var t = mydb.DepartmentProduct.Where(x => x.DepartmentID == departmentId && x.ProductId == productId && x.RelationshipType == relationshipType);

                if (t.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 确认分店是否有该商品的权限
        /// </summary>
        public int CheckRight(Guid departmentId, Guid productId)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // DepartmentID and ProductId make up the primary key, so at most one row matches
                // and SingleOrDefault below cannot see duplicates.
                var t = mydb.DepartmentProduct.Where(x => x.DepartmentID == departmentId && x.ProductId == productId);

                if (t.Count() > 0)
                {
                    // The row's RelationshipType is returned. A result of 0 cannot be told apart
                    // from a missing row, a query error or a stored value of 0.
                    return (byte)(t.SingleOrDefault().RelationshipType);
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return 0;
            }
        }
        /// <summary>
        /// 获取商品的价格方案总数
        /// </summary>
        public int GetNumByProductId(Guid productId)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // This counts link rows for the product across all departments. When the count is
                // non-zero the query runs a second time, and the result equals the first count.
                var t = mydb.DepartmentProduct.Where(x => x.ProductId == productId);

                if (t.Count() > 0)
                {
                    return t.Count();
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return 0;
            }
        }
        /// <summary>
        /// 添加部门的商品
        /// </summary>
        public bool Add(Guid departmentId, Guid productId,decimal departmentPrice, bool isRecommend,int orderNo)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // The wrapper takes productId before departmentId. Only a procedure result of 0
                // counts as success; any other value, or an exception, yields false.
                if (mydb.DepartmentProductAdd(productId, departmentId, 1, departmentPrice, isRecommend, 2, orderNo) == 0)  //1表示联通类型为部门，2表示商品状态为非重菜
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }

        }
        /// <summary>
        /// 删除一个商品部门的关联
        /// </summary>
        public bool Delete(Guid departmentId, Guid productId)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // The argument order is again productId first, and a return value of 0 is the only
                // success.
                if (mydb.DepartmentProductDelete(productId, departmentId) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// 批量删除部门的商品
        /// </summary>
        public bool DeleteBatch(Guid productId)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // Only productId is passed, so the procedure gets no department to narrow the
                // deletion.
                if (mydb.DepartmentProductDeleteBatch(productId) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// 用批量更新的方式修改组件
        /// </summary>
        /// <param name="departmentId">部门id</param>
        /// <param name="productId">商品id</param>
        /// <param name="salestatus">商品在某部门的当前状态</param>
        /// <param name="departmentPrice">部门价格</param>
        /// <param name="departmentCommond">部门推荐</param>
        /// <param name="orderNo">顺序号</param>
        public bool Update(Guid departmentId, Guid productId,byte salestatus,decimal departmentPrice, bool departmentCommond, int orderNo)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);

                // The argument order matches Add, with the same constant 2 in the sixth position.
                // The salestatus argument sits where Add passes 1, and no RelationshipType
                // parameter is passed.
                if (mydb.DepartmentProductUpdate(productId, departmentId, salestatus, departmentPrice, departmentCommond, 2, orderNo) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// 修改商品的推荐状态
        /// </summary>
        public bool ChangeIsRecommend(Guid departmentID, Guid productID)
        {
            try
            {

                dbDataContext mydb = new dbDataContext(ConnectString);
                var t = mydb.DepartmentProduct.Where(x => x.DepartmentID == departmentID && x.ProductId == productID);
                // Each SingleOrDefault call runs the query again. The DataContext's identity cache
                // returns the same tracked object for this key, so the read and the write hit one
                // entity and SubmitChanges saves the flip. With no matching row the member access
                // throws and the catch returns false.
                t.SingleOrDefault().DepartmentRecommend = !t.SingleOrDefault().DepartmentRecommend;
                mydb.SubmitChanges();
                return true;
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// 修改商品（菜肴）的状态（是否是时令菜）
        /// </summary>
        public bool ChangeIsLock(Guid departmentID, Guid productID)
        {
            try
            {

                dbDataContext mydb = new dbDataContext(ConnectString);
                var t = mydb.DepartmentProduct.Where(x => x.DepartmentID == departmentID && x.ProductId == productID);

                // Without a matching row the method returns false and writes nothing.
                if (t.SingleOrDefault() != null)
                {
                    int status = t.SingleOrDefault().SaleStatus;
                    // SaleStatus 0 becomes 1, and every other value becomes 0; for example, 1
                    // becomes 0 and 3 becomes 0.
                    if (status == 0)
                    {
                        t.SingleOrDefault().SaleStatus = 1;
                    }
                    else
                    {
                        t.SingleOrDefault().SaleStatus = 0;
                    }
                    mydb.SubmitChanges();
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 修改商品（菜肴）的状态（停售）
        /// </summary>
        public bool ChangeIsSoldOut(Guid productID)
        {
            try
            {

                dbDataContext mydb = new dbDataContext(ConnectString);
                // This changes the Product table rather than a DepartmentProduct row, so the
                // status belongs to the product itself and not to one department.
                var t = mydb.Product.Where(x => x.ProductId == productID);

                if (t.SingleOrDefault() != null)
                {
                    int status = t.SingleOrDefault().Status;
                    // Status 2 becomes 1, and every other value becomes 2; for example, 1 becomes
                    // 2 and 0 becomes 2.
                    if (status == 2)
                    {
                        t.SingleOrDefault().Status = 1;
                    }
                    else
                    {
                        t.SingleOrDefault().Status = 2;
                    }
                    mydb.SubmitChanges();
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }



        /// <summary>
        /// 解除部门到商品的关联，自动调用的更改上级菜单销售状态
        /// </summary>
        /// <param name="departmentId">部门Id</param>
        /// <param name="productId">商品Id</param>
        public bool UpdateStatus(Guid departmentId, Guid productId)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // The procedure's return code is the only result: 0 gives true, anything else
                // gives false.
                if (mydb.DepartmentProductUpdateStatus(productId, departmentId) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// 读取总部门的价格
        /// </summary>
        /// <param name="productId">商品Id</param>
        public bool LoadProduct(Guid productId)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // Only productId and RelationshipType 1 filter the rows. If more than one row
                // matches, SingleOrDefault throws and the method returns false.
                var t = mydb.DepartmentProduct.Where(x => x.ProductId == productId && x.RelationshipType == 1);
                if (t.SingleOrDefault() != null)
                {

                    // The values go through the property setters, so change events fire on this
                    // instance. DepartmentID, ProductId and OrderNo are left unchanged.
                    this.DepartmentPrice = t.SingleOrDefault().DepartmentPrice;
                    this.DepartmentRecommend = t.SingleOrDefault().DepartmentRecommend;

                    this.SaleStatus = t.SingleOrDefault().SaleStatus;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 读取分店的价格
        /// </summary>
        /// <param name="productId">商品Id</param>
        /// <param name="departmentId">部门Id</param>
        public bool Load(Guid productId, Guid departmentId)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // The full primary key is matched, so at most one row can be found.
                var t = mydb.DepartmentProduct.Where(x => x.ProductId == productId && x.DepartmentID == departmentId);
                if (t.SingleOrDefault() != null)
                {
                    // Unlike LoadProduct, this also copies RelationshipType. RecommandOrderNo is
                    // left as it was.
                    this.DepartmentPrice = t.SingleOrDefault().DepartmentPrice;
                    this.SaleStatus = t.SingleOrDefault().SaleStatus;
                    this.DepartmentRecommend = t.SingleOrDefault().DepartmentRecommend;
                    this.RelationshipType=t.SingleOrDefault().RelationshipType;
                    this.OrderNo = t.SingleOrDefault().OrderNo;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }
        /// <summary>
        /// 判断商品的上级菜单的当前销售状态是否销售
        /// </summary>
        /// <param name="productId">商品Id</param>
        public bool GetUpDepartmentSaleStatus(Guid productId)
        {
            try
            {
                dbDataContext mydb = new dbDataContext(ConnectString);
                // The same filter as LoadProduct is used: the product's row with RelationshipType
                // 1, where several such rows cause an exception and a false result.
                var t = mydb.DepartmentProduct.Where(x => x.ProductId == productId && x.RelationshipType == 1);
                if (t.SingleOrDefault() != null)
                {
                    // Only SaleStatus 1 gives true. Any other status, no matching row, or an
                    // exception gives false.
                    if (t.SingleOrDefault().SaleStatus == 1)//如果父商品的状态在售，返回true
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 给某分店添加的所有商品（有可能包含超市商品）
        /// </summary>
        /// <param name="departmentID">部门Id</param>
        public List<DepartmentProduct> List(Guid departmentID)
        {
            try
            {
                // The using block disposes the context once the method returns. ToList has already
                // read the rows into memory before that happens.
                using (dbDataContext mydb = new dbDataContext(ConnectString))
                {
                    var t = mydb.DepartmentProduct.Where(x => x.DepartmentID == departmentID);

                    if (t.Count() > 0)
                    {
                        return t.ToList();
                    }
                    // An empty result gives null rather than an empty list, and a failure also
                    // gives null, so callers must check for null before iterating.
                    return null;
                }
            }
            catch (Exception ex)
            {
                this.SetError("", ex);
                return null;
            }

        }
    }
    
}
