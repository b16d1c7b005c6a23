// Stands in for IIS, which hosts the service on Windows: a console host, run under Mono.
using System;
using System.Configuration;
using System.ServiceModel.Web;
using System.Threading;
namespace GeoWcf
{
    public class Program
    {
        public static WebServiceHost Start()
        {
            WebServiceHost re = new WebServiceHost(typeof(Service1), new Uri(ConfigurationManager.AppSettings["BaseAddress"]));
            re.Open();
            return re;
        }

        static void Main()
        {
            Start();
            Console.WriteLine("Listening on " + ConfigurationManager.AppSettings["BaseAddress"]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
