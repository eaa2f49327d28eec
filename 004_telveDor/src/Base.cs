/*
 * Holds a connection string and the latest error message; only the overload taking an exception
 * also stores that exception privately.
 */
using System;
using System.Data.SqlClient;

namespace telveDor
{
    public class Base
    {
        System.Exception lastError;
        public string ConnectString { get; set; }
        public string ErrorMessage { get; set; }

        public Base()
        {
        }

        public Base(string connectString)
        {
            ConnectString = connectString;
        }

        public void SetError(string msg, Exception ex)
        {
            lastError = ex;

            // An empty message falls back to the exception's full ToString text, while a null
            // message is stored as null.
            if (msg == "")
                ErrorMessage = ex.ToString();
            else
                ErrorMessage = msg;
        }

        /// <summary>
        /// Leaves lastError as it was, so it may still hold an earlier exception.
        /// </summary>
        public void SetError(string ex)
        {
            ErrorMessage = ex;
        }
    }
}
