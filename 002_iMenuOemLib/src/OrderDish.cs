/*
 * Opens a table and orders one dish in a single call to the stored procedure p_yl_ipad_dc, using a
 * new SqlConnection built from the inherited ConnectString. The procedure's first result row
 * carries "ret" and "message": ret 0 means success, and any other value is copied to errorCode
 * with its message copied to errorMessage. Any exception is caught and turned into a false return,
 * with the exception text as the message.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace iMenuOemLib
{
    /// <span class="code-SummaryComment"><summary></span>
    /// 相当于IMenu系统的人工点单中的点菜
    /// <span class="code-SummaryComment"></summary></span>
    public class OrderDish : Base
    {
        /// <span class="code-SummaryComment"><summary></span>
        /// 构造函数
        /// <span class="code-SummaryComment"></summary></span>
        public OrderDish() { }

        /// <span class="code-SummaryComment"><summary></span>
        /// 构造函数
        /// <span class="code-SummaryComment"></summary></span>
        /// <span class="code-SummaryComment"><param name="connectString"></span>数据库连接字符串<span class="code-SummaryComment"></param></span>
        public OrderDish(string connectString) : base(connectString)
        {
            ConnectString = connectString;
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// 开台并点菜
        /// <span class="code-SummaryComment"></summary></span>
        public bool AddOrderDish(string tableNo, Int16 guestNum, string tableComment, string code, decimal number, string comment,
            string deviceNo, string employeeNo, bool forbidOpenTable, ref int errorCode, ref string errorMessage)
        {
            // Stays false when the procedure returns no row; errorCode and errorMessage are then
            // left as the caller passed them.
            bool success = false;
            try
            {
                using (SqlConnection cnn = new SqlConnection(ConnectString))
                {
                    cnn.Open();
                    SqlCommand cmd = new SqlCommand("p_yl_ipad_dc", cnn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    SqlParameter SqlParameter;
                    SqlParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int, 4);
                    SqlParameter.Direction = ParameterDirection.ReturnValue;
                    // Each size caps the text sent: an input string longer than its parameter's
                    // size is cut to that size, so a 6-character dish code goes out as its first 5
                    // characters.
                    SqlParameter = cmd.Parameters.Add("@tableno", SqlDbType.VarChar, 4);
                    SqlParameter.Value = tableNo;
                    // The Int16 guest count widens to Int without loss.
                    SqlParameter = cmd.Parameters.Add("@gstnumb", SqlDbType.Int);
                    SqlParameter.Value = guestNum;
                    SqlParameter = cmd.Parameters.Add("@tablecomment", SqlDbType.VarChar, 20);
                    SqlParameter.Value = tableComment;
                    SqlParameter = cmd.Parameters.Add("@code", SqlDbType.VarChar, 5);
                    SqlParameter.Value = code;
                    SqlParameter = cmd.Parameters.Add("@number", SqlDbType.Money);
                    SqlParameter.Value = number;
                    SqlParameter = cmd.Parameters.Add("@comment", SqlDbType.VarChar, 20);
                    SqlParameter.Value = comment;
                    SqlParameter = cmd.Parameters.Add("@devid", SqlDbType.Char, 3);
                    SqlParameter.Value = deviceNo;
                    SqlParameter = cmd.Parameters.Add("@empno", SqlDbType.VarChar, 10);
                    SqlParameter.Value = employeeNo;
                    SqlParameter = cmd.Parameters.Add("@flag", SqlDbType.VarChar, 1);
                    // The procedure takes the flag as a single character: "T" when opening a table
                    // is forbidden, "F" otherwise.
                    SqlParameter.Value = forbidOpenTable ? "T" : "F";
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        // A null "ret" turns into an empty string, which int.Parse rejects; the
                        // exception handler below then returns false.
                        errorCode = int.Parse(dr["ret"].ToString());
                        if (errorCode == 0)
                        {
                            success = true;
                        }
                        else
                        {
                            success = false;
                            errorMessage = dr["message"].ToString();
                        }
                    }
                    dr.Close();
                    cnn.Close();
                    return success;
                }
            }
            catch (Exception ex)
            {
                // ToString gives the exception type, message and stack trace. errorCode keeps its
                // last value, which may already have been read from the row.
                errorMessage = ex.ToString();
                return false;
            }
        }
    }
}
