// Stand-in for the licensing server (SysLicensingWebService), not the real service: it holds no orders,
// so it refuses every activation with ORDER_NOT_EXITS, and prints each request that it gets.
// It hosts the launcher's contract with WCF (ServiceHost, basicHttpBinding) at the address of the
// client endpoint in the launcher's App.config.
using System;
using System.ServiceModel;
using System.Threading;
using WelnoMex.SysLicensingWebService;

namespace SysLicensingWebService
{
    class LicensingService : ISysLicensingWebService
    {
        public void DoWork()
        {
            Console.WriteLine("DoWork");
        }

        public ErrorCodes Activate(OrderDetails p_OrderDetails)
        {
            Console.WriteLine("Activate: order {0}, email {1}, activation code {2}, product {3} -> {4}",
                p_OrderDetails.OrderNumber, p_OrderDetails.EmailAddress, p_OrderDetails.ActivationCode,
                p_OrderDetails.ProductName, ErrorCodes.ORDER_NOT_EXITS);
            return ErrorCodes.ORDER_NOT_EXITS;
        }

        public void init(OrderDetails obj)
        {
            Console.WriteLine("init: order {0}", obj.OrderNumber);
        }
    }

    static class Program
    {
        static void Main()
        {
            Uri address = new SysLicensingWebServiceClient().Endpoint.Address.Uri;
            using (ServiceHost host = new ServiceHost(typeof(LicensingService)))
            {
                host.AddServiceEndpoint(typeof(ISysLicensingWebService), new BasicHttpBinding(), address);
                host.Open();
                Console.WriteLine("Licensing stand-in listening at " + address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
