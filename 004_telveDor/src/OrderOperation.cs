using System;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Tasks for the POS bridge: the row of dbo.OrderOperation and its data methods. Status 2
    /// marks a task the POS carried out; Reply holds its answer.
    /// </summary>
    public partial class OrderOperation
    {
        /// <summary>
        /// Queues a task for the POS; reply receives the procedure's answer.
        /// </summary>
        public bool TaskAdd(Guid operationId, string operationMode, string content, ref string reply)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.TaskAdd(operationId, operationMode, content, ref reply) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Records a task that a terminal already carried out, with its status.
        /// </summary>
        public bool PodTaskAdd(Guid operationId, string operationMode, string content, byte status)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    string reply = "";
                    string answerContent = "";
                    return db.PodTaskAdd(operationId, operationMode, content, status, ref reply, ref answerContent) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Copies the task's row into result, which the caller passes in.
        /// </summary>
        public bool Load(Guid operationId, ref OrderOperation result)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    OrderOperation o = db.OrderOperation.SingleOrDefault(x => x.OperationId == operationId);
                    if (o == null)
                    {
                        SetError("任务不存在");
                        return false;
                    }
                    result.OperationId = o.OperationId;
                    result.OperationMode = o.OperationMode;
                    result.Content = o.Content;
                    result.Status = o.Status;
                    result.Reply = o.Reply;
                    result.AnswerContent = o.AnswerContent;
                    result.ErrorMessage = o.ErrorMessage;
                    result.ProcessTime = o.ProcessTime;
                    result.Checkintime = o.Checkintime;
                    result.ID = o.ID;
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
    }
}
