/*
 * Keeps the link rows that pair a product with a guest request, each row keyed by its own new
 * Guid. Every method opens its own dbDataContext from ConnectString, so no tracked entities are
 * shared between calls. The string-based Add turns a product number and a guest request code into
 * their Guids, storing the guest request first when its code is unknown. It then passes those
 * Guids to the Guid-based Add. The write methods turn any exception into a false result, while
 * List lets exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace telveDor
{
    public partial class ProductGuestRequest
    {
        /// <summary>
        /// Inserts one link row and returns true once SubmitChanges succeeds. This method does not
        /// look for an existing row with the same product and guest request pair.
        /// </summary>
        public bool Add(Guid productId, Guid guestRequestId)
        {
            try
            {
                ProductGuestRequest productGuestRequest = new ProductGuestRequest();
                productGuestRequest.GuestRequestId = guestRequestId;
                productGuestRequest.ProductId = productId;
                productGuestRequest.ProductGuestRequestId = Guid.NewGuid();

                dbDataContext db = new dbDataContext(ConnectString);
                db.ProductGuestRequest.InsertOnSubmit(productGuestRequest);
                db.SubmitChanges();

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool Add(string productNo, string guestRequestCode, string guestRequesDesc)
        {
            try
            {
                Guid guestRequestId = new Guid();
                Guid productId = new Guid();
                dbDataContext db = new dbDataContext(ConnectString);
                // If no product has this number, SingleOrDefault returns null and reading
                // ProductId throws, which the catch turns into false. Two or more matches also
                // throw.
                productId = db.Product.Where(x => x.ProductNo == productNo).SingleOrDefault().ProductId;

                // An unknown code is first stored through GuestRequest.Add on a separate instance.
                // Its new Guid is then read back here by the same code.
                if (db.GuestRequest.Where(x => x.Code == guestRequestCode).Count() == 0)
                {
                    GuestRequest guestRequest = new GuestRequest(ConnectString);
                    guestRequest.Add(guestRequestCode, 1, guestRequesDesc);
                    guestRequestId = db.GuestRequest.Where(x => x.Code == guestRequestCode).SingleOrDefault().GuestRequestId;
                }
                else
                {
                    guestRequestId = db.GuestRequest.Where(x => x.Code == guestRequestCode).SingleOrDefault().GuestRequestId;
                }

                // The lookups above only resolve the Guids; the actual insert and its own error
                // handling happen in the Guid overload.
                if (!this.Add(productId, guestRequestId))
                    return false;

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool Delete(Guid productId, Guid guestRequestId)
        {
            try
            {
                ProductGuestRequest productGuestRequest = new ProductGuestRequest();

                dbDataContext db = new dbDataContext(ConnectString);
                // If several rows match the pair, SingleOrDefault throws, and the catch returns
                // false.
                productGuestRequest = db.ProductGuestRequest.Where(x => (x.ProductId == productId) && (x.GuestRequestId == guestRequestId)).SingleOrDefault();
                db.ProductGuestRequest.DeleteOnSubmit(productGuestRequest);
                db.SubmitChanges();

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool Clean(Guid productId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // Removes every link of the product in one SubmitChanges. With no matching rows
                // nothing is deleted, and the method still returns true.
                var productGuestRequest = db.ProductGuestRequest.Where(x => x.ProductId == productId);
                db.ProductGuestRequest.DeleteAllOnSubmit(productGuestRequest);
                db.SubmitChanges();

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public List<ProductGuestRequest> List(Guid guestRequestId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var productGuestRequestList = db.ProductGuestRequest.Where(x => x.GuestRequestId == guestRequestId);
                // ToList runs the query against the database before the context goes out of scope.
                // A guest request with no links gives an empty list.
                return productGuestRequestList.ToList();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
