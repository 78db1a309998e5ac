// Stand-in for the add-on's SQL Server database: entry point, accepts TDS connections on 127.0.0.1.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    internal static class Cl_Program
    {
        private static int Main(string[] vrpArgumenty)
        {
            if (vrpArgumenty.Length != 2)
            {
                Console.Error.WriteLine("usage: mono SqlServerStandIn.exe <port> <data-file.xml>");
                return 2;
            }
            int vrlPort = int.Parse(vrpArgumenty[0], CultureInfo.InvariantCulture);
            Cl_Baza vrlBaza = new Cl_Baza(vrpArgumenty[1]);
            // Listens only on the loopback address and gives each connection its own thread,
            // whereas SQL Server can listen on any configured address.
            TcpListener vrlNasluch = new TcpListener(IPAddress.Loopback, vrlPort);
            vrlNasluch.Start();
            vrlPort = ((IPEndPoint)vrlNasluch.LocalEndpoint).Port;
            Console.WriteLine("listening on 127.0.0.1:" + vrlPort.ToString(CultureInfo.InvariantCulture));
            Console.Out.Flush();
            int vrlSpid = 50;
            while (true)
            {
                TcpClient vrlKlient = vrlNasluch.AcceptTcpClient();
                vrlSpid = vrlSpid >= 30000 ? 51 : vrlSpid + 1;
                Cl_TdsPolaczenie vrlPolaczenie = new Cl_TdsPolaczenie(vrlKlient, vrlBaza, vrlSpid);
                Thread vrlWatek = new Thread(vrlPolaczenie.Obsluz);
                vrlWatek.IsBackground = true;
                vrlWatek.Start();
            }
        }
    }
}
