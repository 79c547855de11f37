using System;
using System.ServiceModel;
using System.Threading;
using System.Diagnostics;

namespace RennoDex.Xbench.Agent
{
    public class Worker
    {
        // Volatile is used as hint to the compiler that this data member
        // will be accessed by multiple threads.
        private volatile bool _shouldStop;

        public void DoWork()
        {
            string session = "";
            try
            {
                session = System.Diagnostics.Process.GetCurrentProcess().SessionId.ToString("");
            }
            catch
            {
                session = "NOSID";
            }
            string baseAddress = "net.pipe://localhost/XbenchAgent/" + session;
            string endpointName = "PipeXbenchPosition";

            ServiceHost host = TryToOpenServiceHost(baseAddress, endpointName);
            while (!_shouldStop && host != null)
            {
                Thread.Sleep(1000);
            }

            // Retry loop: wait up to 30 one-second steps, try again, and once a host opens, stay
            // in the inner loop until stop is requested.
            while (host == null && !_shouldStop)
            {
                for (int i = 0; !_shouldStop && i < 30; i++)
                {
                    Thread.Sleep(1000);
                }
                host = TryToOpenServiceHost(baseAddress, endpointName);
                while (!_shouldStop && host != null) 
                { 
                    Thread.Sleep(1000); 
                }
            }
            if (host != null)
            {
                host.Close();
            }
        }

        /// <summary>
        /// Returns an opened host or null; a host that was created but failed to open is aborted so
        /// that nothing is left half-open.
        /// </summary>
        private ServiceHost TryToOpenServiceHost(string aServerURI, string aEndPoint)
        {
            ServiceHost lHost = null;
            try
            {
                lHost = new ServiceHost(typeof(SegmentPositioner), new Uri(aServerURI));
                lHost.AddServiceEndpoint(
                typeof(ISegmentPositioner),
                new NetNamedPipeBinding(),
                aEndPoint);
                lHost.Open();
            }
            catch
            {
                if (lHost != null)
                {
                    lHost.Abort();
                }
                lHost = null; 
            }
            return lHost;

        }
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
