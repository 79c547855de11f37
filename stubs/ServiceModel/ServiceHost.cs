// A small working replacement of WCF's named pipes (System.ServiceModel), whose listener resets
// every connection under Mono: only the members that the plug-in calls, serving over
// System.IO.Pipes. A request is the operation's name and its string argument, the reply a string.
namespace System.ServiceModel
{
    using System.IO;
    using System.IO.Pipes;
    using System.Linq;
    using System.Reflection;
    using System.Threading;

    [AttributeUsage(AttributeTargets.Interface)]
    public class ServiceContractAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class OperationContractAttribute : Attribute
    {
    }

    public class NetNamedPipeBinding
    {
    }

    public class ServiceHost
    {
        readonly Type mServiceType;
        readonly Uri mBaseAddress;
        Type mContract;
        string mPipeName;
        NamedPipeServerStream mListener;
        bool mClosed;

        public ServiceHost(Type aServiceType, Uri aBaseAddress)
        {
            mServiceType = aServiceType;
            mBaseAddress = aBaseAddress;
        }

        /// <summary>
        /// The pipe's name is the endpoint's address path, with backslashes, since a pipe name may
        /// not hold '/': net.pipe://localhost/A/B and endpoint C give A\B\C.
        /// </summary>
        public void AddServiceEndpoint(Type aContract, NetNamedPipeBinding aBinding, string aAddress)
        {
            mContract = aContract;
            mPipeName = (mBaseAddress.AbsolutePath.Trim('/') + "/" + aAddress).Replace('/', '\\');
        }

        /// <summary>
        /// Throws, as WCF does, while another host serves the address: under Mono a second server
        /// would take the address's socket over.
        /// </summary>
        public void Open()
        {
            using (var lProbe = new NamedPipeClientStream(".", mPipeName))
            {
                try
                {
                    lProbe.Connect(100);
                }
                catch (TimeoutException)
                {
                }
                if (lProbe.IsConnected)
                    throw new InvalidOperationException("Another host serves " + mPipeName);
            }
            mListener = new NamedPipeServerStream(mPipeName, PipeDirection.InOut, 1);
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (!mClosed)
            {
                try
                {
                    using (NamedPipeServerStream lPipe = mListener)
                    {
                        lPipe.WaitForConnection();
                        var lReader = new BinaryReader(lPipe);
                        var lWriter = new BinaryWriter(lPipe);
                        MethodInfo lOperation = mContract.GetMethods().First(m => m.Name == lReader.ReadString() && m.IsDefined(typeof(OperationContractAttribute)));
                        object lService = Activator.CreateInstance(mServiceType);
                        lWriter.Write((string)lOperation.Invoke(lService, new object[] { lReader.ReadString() }));
                        lWriter.Flush();
                        lPipe.WaitForPipeDrain();
                    }
                }
                catch (Exception)
                {
                    // A broken request ends its connection only; Close ends the wait with an
                    // ObjectDisposedException.
                }
                lock (this)
                    if (!mClosed)
                        mListener = new NamedPipeServerStream(mPipeName, PipeDirection.InOut, 1);
            }
        }

        /// <summary>
        /// Stops serving and frees the address.
        /// </summary>
        public void Close()
        {
            lock (this)
            {
                mClosed = true;
                mListener?.Dispose();
            }
        }

        /// <summary>
        /// Stops at once, as Close does; also safe on a host whose Open failed.
        /// </summary>
        public void Abort() => Close();
    }
}
