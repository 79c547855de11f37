/*
 * Runs at application startup. It captures a scheduler for the current synchronization context
 * into SegmentPositioner, so that later pipe requests can run editor work on this thread. It then
 * starts a Worker on its own thread and, when the application closes, asks the Worker to stop and
 * waits for it.
 */
using Sdl.Desktop.IntegrationApi;
using Sdl.Desktop.IntegrationApi.Extensions;

using Sdl.TranslationStudioAutomation.IntegrationApi.Internal;
using Sdl.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

using System.Threading;
using System.Threading.Tasks;

namespace RennoDex.Xbench.Agent
{
    [ApplicationInitializer]
    internal class PluginInitializer : IApplicationInitializer
    {
        public void Execute()
        {
            // FromCurrentSynchronizationContext binds to the calling thread's context and throws
            // if that thread has none, so this has to run on the UI thread.
            TaskScheduler uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            SegmentPositioner._uiContext = uiTaskScheduler;
            System.GC.KeepAlive(uiTaskScheduler);

            Worker workerObject = new Worker();
            Thread workerThread = new Thread(workerObject.DoWork);

            workerThread.Start();

            ApplicationHost<SdlTradosStudioApplication>.Application.Closing += (s, e) =>
            {
                // Setting the flag lets DoWork leave its one-second sleep loops, so the Join below
                // returns within about a second.
                workerObject.RequestStop();
                // Use the Join method to block the current thread  
                // until the object's thread terminates
                workerThread.Join();
            };
        }
    }
}
