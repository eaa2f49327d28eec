using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace iMenuWcfService.TMallService
{
    /// <summary>
    /// SOAP client of the 千迈 POS web service. Its address is the appSetting "TMallServiceUrl".
    /// </summary>
    [WebServiceBinding(Name = "IMenuWSSoap", Namespace = "http://tempuri.org/")]
    public class IMenuWS : SoapHttpClientProtocol
    {
        public IMenuWS()
        {
            this.Url = System.Configuration.ConfigurationManager.AppSettings["TMallServiceUrl"];
        }

        /// <summary>
        /// Staff login; "1" means accepted, otherwise code holds the reason.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Login", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Login(string empNo, string pwd, out string code)
        {
            object[] results = this.Invoke("Login", new object[] { empNo, pwd });
            code = (string)results[1];
            return (string)results[0];
        }

        /// <summary>
        /// Opens a table; "3" means opened.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/FoundTable", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string FoundTable(string placeNo, string tableNo, string memberNo, string guestNum, string workNo, out string errMsg)
        {
            object[] results = this.Invoke("FoundTable", new object[] { placeNo, tableNo, memberNo, guestNum, workNo });
            errMsg = (string)results[1];
            return (string)results[0];
        }

        /// <summary>
        /// Sends the dishes of a table, foodInfo being "No~Num~Spec" items joined by "|".
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SendOrder", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendOrder(string memberNo, string placeNo, string tableNo, string foodInfo, string workNo, out string errMsg)
        {
            object[] results = this.Invoke("SendOrder", new object[] { memberNo, placeNo, tableNo, foodInfo, workNo });
            errMsg = (string)results[1];
            return (string)results[0];
        }
    }
}
