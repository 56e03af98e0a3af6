#region Using Directives

using System;
using System.Data;
using System.ServiceModel;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// User administration. Changes to another user are guarded by the record's timestamp.
    /// </summary>
    [ServiceContract]
    public interface IDcUser
    {
        /// <summary> Creates a user </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="userData"> User data </param>
        /// <returns> User identifier </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int CreateUser(int contextId, DcUserData userData);
        
        /// <summary> Read user details </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="userId"> User identifier </param>
        /// <returns> Dataset containing user details </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadUserDetails(int contextId, int? userId);
       
        /// <summary> Updates a user </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="userData"> User data </param>
        /// <param name="timeStamp"> Date time stamp of the last modified time of the user. 
        /// If this is not equal to the time stamp of the user record in the portal, the update will not take place </param>
        /// <returns> Returns true if the update was successful and false otherwise </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool UpdateUser(int contextId, DcUserData userData, DravivioTimestamp timeStamp);
        
        /// <summary> Deletes a user </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="userId"> User identifier </param>
        /// <param name="timeStamp"> Date time stamp of the last modified time of the user. 
        /// If this is not equal to the time stamp of the user record in the portal, the deletion will not take place </param>
        /// <returns> Returns true if the deletion was successful and false otherwise </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool DeleteUser(int contextId, int? userId, DravivioTimestamp timeStamp);

        /// <summary> Resets the password of a user </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="userId"> User identifier </param>
        /// <param name="newPassword"> New password </param>
        /// <param name="timeStamp"> Date time stamp of the last modified time of the user. 
        /// If this is not equal to the time stamp of the user record in the portal, the reset will not take place </param>
        /// <returns> Returns true if the password was reset successfully, false otherwise </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool ResetUserPassword(int contextId, int? userId, String newPassword, DravivioTimestamp timeStamp);
        
        /// <summary> Reads users </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> Dataset containing the list of users </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadUserList(int contextId);  
      
        /// <summary> Read the list of functions the user is authorised to use </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> Dataset containing the list of functions </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadFunctionsForUser(int contextId);

        /// <summary> Reads user roles </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> Dataset containing the list of user roles </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadRoleList(int contextId);

        /// <summary> Updates the password for logged in user </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="currentPassword"> Current password </param>
        /// <param name="newPassword"> New password </param>
        /// <returns> Returns true if password updated successfully </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool UpdatePassword(int contextId, String currentPassword, String newPassword);
    }
}
