/*
 * Each method opens its own dbDataContext on ConnectString, runs one stored procedure or query,
 * and disposes the context before returning. Any exception goes to SetError, and the method
 * returns false or null. Add and Delete succeed only when the procedure returns 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Dishes of a reservation: the row of dbo.PreOrderDish and its data methods.
    /// </summary>
    public partial class PreOrderDish
    {
        public bool Add(ref Guid? preOrderDishId, decimal num, string spec, decimal unitPrice, decimal price, string productCode, string productName, string unit, Guid preOrderId, Guid productId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // preOrderDishId is passed by ref, so whatever PreOrderDishAdd writes back
                    // reaches the caller.
                    return db.PreOrderDishAdd(ref preOrderDishId, num, spec, unitPrice, price, productCode, productName, unit, preOrderId, productId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Removes every dish of the reservation.
        /// </summary>
        public bool Delete(Guid preOrderId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.PreOrderDishDelete(preOrderId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public List<PreOrderDish> List(Guid preOrderId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Rows with Status 0 are skipped. ToList runs the query here, before the
                    // context is disposed.
                    return db.PreOrderDish.Where(x => x.PreOrderId == preOrderId && x.Status > 0).OrderBy(x => x.ID).ToList();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                // Returns null on failure, unlike the empty list returned when no dish matches.
                return null;
            }
        }
    }
}
