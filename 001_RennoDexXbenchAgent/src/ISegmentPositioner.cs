using System.ServiceModel;

namespace RennoDex.Xbench.Agent
{
    /// <summary>
    /// The Segment Positioner interface
    /// </summary>
    [ServiceContract]
    public interface ISegmentPositioner
    {
        /// <summary>
        /// Exposed as a WCF operation, so it can be called from another process.
        /// </summary>
        [OperationContract]
        string GotoSegment(string value);
    }

}
