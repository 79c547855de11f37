namespace RennoDex.Xbench.Agent
{
    using Sdl.Desktop.IntegrationApi;
    using Sdl.Desktop.IntegrationApi.Extensions;
    using Sdl.TranslationStudioAutomation.IntegrationApi.Internal;
    using System.Threading;

    [ApplicationInitializer]
    class PluginInitializer : IApplicationInitializer
    {
        public void Execute()
        {
            // Create the thread object, passing in the Worker.DoWork method
            // via a ThreadStart delegate. This does not start the thread.
            Worker workerObject = new Worker();
            // IsBackground is left false, so this thread keeps the process alive until it is
            // stopped. The Closing handler stops it.
            Thread workerThread = new Thread(workerObject.DoWork);

            // Start the worker thread.
            workerThread.Start();

            ApplicationHost<SdlTradosStudioApplication>.Application.Closing += (s,e) =>
            {
                workerObject.RequestStop();
                // Blocks closing for up to about a second while the worker sees the flag and
                // closes the host.
                workerThread.Join();
            };
        }
    }
}
