#region Using Directives

using System.ServiceModel;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary> Interface used by the calling program to interrogate an active schedule </summary>
    [ServiceContract]
    public interface IDcScheduleControl
    {
        /// <summary> Forces the server to update the schedule </summary>
        [OperationContract]
        void Update();
    }
}
