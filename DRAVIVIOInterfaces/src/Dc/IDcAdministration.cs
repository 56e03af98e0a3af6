/*
 * Service contract for administering distribution lists, their user memberships and portals, plus
 * housekeeping and per-user audit reads. Lists and portals are each created, read, updated and
 * deleted by their own operations. Membership is changed by adding or removing batches of user ids
 * against one list id. The contract itself imposes no order on calls. Result types differ by area:
 * creates return an int, list changes return eDravivioResult, and portal changes return bool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Every operation takes contextId first and declares DravivioDcException as a fault, so
    /// clients get that fault type rather than a general exception.
    /// </summary>
    [ServiceContract]
    public interface IDcAdministration
    {
        /// <summary>
        /// Returns an int rather than a result code, unlike the other distribution list operations.
        /// </summary>
        [OperationContract, FaultContract(typeof(DravivioDcException))]
        int CreateDistributionList(int contextId, DistributionListDto distributionList);

        /// <summary>
        /// Takes a whole batch of user ids against one list in a single call, so callers need not
        /// add members one at a time.
        /// </summary>
        [OperationContract, FaultContract(typeof(DravivioDcException))]
        eDravivioResult CreateDistributionListUsers(int contextId, int distributionListId, List<int> userIds);

        [OperationContract, FaultContract(typeof(DravivioDcException))]
        int CreatePortal(int contextId, PortalDto portalData);

        /// <summary>
        /// Unlike the membership operations, removing the list itself also requires a
        /// DravivioTimestamp alongside the id.
        /// </summary>
        [OperationContract, FaultContract(typeof(DravivioDcException))]
        eDravivioResult DeleteDistributionList(int contextId, int distributionListId, DravivioTimestamp timestamp);

        [OperationContract, FaultContract(typeof(DravivioDcException))]
        eDravivioResult DeleteDistributionListUsers(int contextId, int distributionListId, List<int> userIds);

        /// <summary>
        /// Returns a bool, unlike the list operations, which return eDravivioResult.
        /// </summary>
        [OperationContract, FaultContract(typeof(DravivioDcException))]
        bool DeletePortal(int contextId, int portalId, DravivioTimestamp timeStamp);

        /// <summary>
        /// The only parameter besides the context is a date, and it reports its outcome as a bool.
        /// </summary>
        [OperationContract, FaultContract(typeof(DravivioDcException))]
        bool DoHouseKeeping(int contextId, DateTime date);

        /// <summary>
        /// Returns an untyped DataSet rather than a DTO, so callers read the audit rows by table
        /// and column name.
        /// </summary>
        [OperationContract, FaultContract(typeof(DravivioDcException))]
        DataSet ReadAuditForUser(int contextId, int userId);

        [OperationContract, FaultContract(typeof(DravivioDcException))]
        DistributionListDto ReadDistributionList(int contextId, int distributionListId);

        /// <summary>
        /// Reads are paged by pagingInfo, and the result comes back in a DravivioPageRead.
        /// </summary>
        [OperationContract, FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DistributionListDto> ReadDistributionLists(int contextId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// This read and the next take the same list id and paging, and split users into those on
        /// the list and those not on it.
        /// </summary>
        [OperationContract, FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<UserDto> ReadUsersByDistributionList(int contextId, int distributionListId, DravivioPagingInfo pagingInfo);

        [OperationContract, FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<UserDto> ReadUsersNotOnDistributionList(int contextId, int distributionListId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// Takes the whole DTO, so the list to change is identified from the DTO itself rather than
        /// by a separate id.
        /// </summary>
        [OperationContract, FaultContract(typeof(DravivioDcException))]
        eDravivioResult UpdateDistributionList(int contextId, DistributionListDto distributionList);

        [OperationContract, FaultContract(typeof(DravivioDcException))]
        bool UpdatePortal(int contextId, PortalDto portalData);
    }
}
