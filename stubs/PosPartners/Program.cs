// Stand-ins for the POS partners' services that 006 calls, on 127.0.0.1:
//   mono PosPartners.exe [--qianmai 8091] [--sando 8092] [--staff WORKNO:PASSWORD ...] [--dish NO ...]
// --qianmai: the 千迈 SOAP service (Web.config TMallServiceUrl); --sando: the 三度 HTTP API
// (OemWebServiceUrl). --staff adds a member of staff to both, --dish a dish number to the 千迈
// menu (without any, every number is accepted). Each request is printed as it arrives.
using System;
using System.Threading;

namespace PosPartnersStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int qianMaiPort = 8091, sandoPort = 8092;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--qianmai") qianMaiPort = int.Parse(args[i + 1]);
                if (args[i] == "--sando") sandoPort = int.Parse(args[i + 1]);
            }
            var qianMai = new QianMaiService(qianMaiPort);
            var sando = new SandoApi(sandoPort);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--qianmai": case "--sando": break;
                    case "--staff":
                        string[] s = v.Split(':');
                        qianMai.Staff[s[0]] = s[1];
                        sando.Staff[s[0]] = s[1];
                        break;
                    case "--dish": qianMai.Dishes.Add(v); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            qianMai.Start();
            sando.Start();
            Console.WriteLine("千迈 SOAP " + qianMai.Url + ", 三度 HTTP " + sando.Url);
            new ManualResetEvent(false).WaitOne();
            return 0;
        }
    }
}
