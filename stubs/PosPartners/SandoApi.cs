// Stand-in for the 三度 POS HTTP API that 006 calls with GET ?login=, ?opentable= and ?order=,
// each carrying a JSON object. It checks the staff's passwords, opens tables (error 101 when a
// table is already open) and keeps the items ordered per table.
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PosPartnersStandIn
{
    public class SandoApi : PartnerServer
    {
        /// <summary>Opened tables with their guest count.</summary>
        public Dictionary<string, string> OpenTables { get; private set; }
        /// <summary>Items ordered per table: the JSON objects {id, qty, unit, cookway}.</summary>
        public Dictionary<string, List<JObject>> Orders { get; private set; }

        public SandoApi(int port) : base(port)
        {
            OpenTables = new Dictionary<string, string>();
            Orders = new Dictionary<string, List<JObject>>();
        }

        protected override string Answer(HttpListenerRequest request, string body, out string contentType)
        {
            contentType = "application/json; charset=utf-8";
            foreach (string command in new[] { "login", "opentable", "order" })
            {
                string json = request.QueryString[command];
                if (json == null) continue;
                JObject o = JObject.Parse(json);
                string password;
                if (!Staff.TryGetValue((string)o["uid"] ?? "", out password) || password != (string)o["psw"])
                    return Reply("false", "password is wrong", "100");
                string tid = (string)o["tid"];
                switch (command)
                {
                    case "opentable":
                        if (OpenTables.ContainsKey(tid)) return Reply("false", "table is in use", "101");
                        OpenTables[tid] = (string)o["peoplecount"];
                        break;
                    case "order":
                        if (!OpenTables.ContainsKey(tid)) return Reply("false", "table is not open", "102");
                        if (!Orders.ContainsKey(tid)) Orders[tid] = new List<JObject>();
                        foreach (JObject item in (JArray)o["items"]) Orders[tid].Add(item);
                        break;
                }
                return Reply("true", "", "");
            }
            return Reply("false", "unknown request", "1");
        }

        static string Reply(string result, string message, string error)
        {
            return JsonConvert.SerializeObject(new { result = result, message = message, error = error });
        }
    }
}
