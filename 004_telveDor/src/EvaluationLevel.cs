/*
 * Lists the levels of one evaluation whose Status is above zero, sorted by code; an exception is
 * passed to SetError and the list comes back null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// The levels of one rating item: the row of dbo.EvaluationLevel.
    /// </summary>
    public partial class EvaluationLevel
    {
        public List<EvaluationLevel> List(Guid evaluationId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Codes are strings, so "10" sorts before "2".
                    return db.EvaluationLevel.Where(x => x.EvaluationId == evaluationId && x.Status > 0).OrderBy(x => x.EvaluationLevelCode).ToList();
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
