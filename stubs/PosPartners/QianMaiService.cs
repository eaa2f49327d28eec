// Stand-in for the 千迈 POS web service (SOAP 1.1, namespace http://tempuri.org/) that 006 reaches
// through TMallService.IMenuWS: Login, FoundTable and SendOrder. It checks the staff's passwords,
// keeps the tables it opened and the dishes sent to each, and answers with the codes 006 checks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Xml.Linq;

namespace PosPartnersStandIn
{
    public class QianMaiService : PartnerServer
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";

        /// <summary>Opened tables ("placeNo/tableNo") with their guest count.</summary>
        public Dictionary<string, string> OpenTables { get; private set; }
        /// <summary>Dishes accepted per table ("placeNo/tableNo"): "No~Num~Spec" items.</summary>
        public Dictionary<string, List<string>> Orders { get; private set; }
        /// <summary>Dish numbers on the POS menu; when empty every number is accepted.</summary>
        public HashSet<string> Dishes { get; private set; }

        public QianMaiService(int port) : base(port)
        {
            OpenTables = new Dictionary<string, string>();
            Orders = new Dictionary<string, List<string>>();
            Dishes = new HashSet<string>();
        }

        protected override string Answer(HttpListenerRequest request, string body, out string contentType)
        {
            contentType = "text/xml; charset=utf-8";
            XElement call = XDocument.Parse(body).Root.Element(Soap + "Body").Elements().First();
            Func<string, string> arg = name => (string)call.Element(Tempuri + name) ?? "";
            string result, outName, outValue;
            switch (call.Name.LocalName)
            {
                case "Login":
                    outName = "code";
                    string password;
                    if (Staff.TryGetValue(arg("empNo"), out password) && password == arg("pwd")) { result = "1"; outValue = ""; }
                    else { result = "0"; outValue = "工号或密码错误"; }
                    break;
                case "FoundTable":
                    outName = "errMsg";
                    if (arg("tableNo") == "") { result = "0"; outValue = "台号错误"; }
                    else { OpenTables[arg("placeNo") + "/" + arg("tableNo")] = arg("guestNum"); result = "3"; outValue = ""; }
                    break;
                case "SendOrder":
                    outName = "errMsg";
                    result = SendOrder(arg("placeNo") + "/" + arg("tableNo"), arg("foodInfo"), out outValue);
                    break;
                default:
                    throw new NotSupportedException(call.Name.LocalName);
            }
            return string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"{0}\"><soap:Body><{1}Response xmlns=\"{2}\"><{1}Result>{3}</{1}Result><{4}>{5}</{4}></{1}Response></soap:Body></soap:Envelope>",
                Soap, call.Name.LocalName, Tempuri, result, outName, SecurityElement.Escape(outValue));
        }

        /// <summary>
        /// "1": the table is not open; otherwise the dishes whose number is not on the menu are
        /// refused ("No~reason" joined by "|"): "3" none refused, "2" some, "0" all.
        /// </summary>
        string SendOrder(string table, string foodInfo, out string errMsg)
        {
            errMsg = "";
            if (!OpenTables.ContainsKey(table)) { errMsg = "台号错误"; return "1"; }
            var refused = new List<string>();
            var items = foodInfo.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in items)
            {
                string no = item.Split('~')[0];
                if (Dishes.Count > 0 && !Dishes.Contains(no)) { refused.Add(no + "~菜品不存在"); continue; }
                if (!Orders.ContainsKey(table)) Orders[table] = new List<string>();
                Orders[table].Add(item);
            }
            errMsg = string.Join("|", refused);
            return refused.Count == 0 ? "3" : refused.Count < items.Length ? "2" : "0";
        }
    }
}
