/*
 * Checks lookups and contracts from the interface assembly. It covers id-to-text tables on
 * DataType, DeviceType and FileFormat, and checks that each IDc service contract yields a WCF
 * contract description. It also checks that RequestStatusMsg.Message combines status and request
 * type text.
 */
using System;
using System.Linq;
using System.ServiceModel.Description;
using DRAVIVIO.Dc.Constants.Database;
using DRAVIVIO.Interfaces.Dc;
using DRAVIVIO.Interfaces.Insight;
using Xunit;

namespace DRAVIVIO.Tests
{
    // Jobs L10 and L11: id lookups, the service contracts, request status texts.
    public class InterfacesTests
    {
        [Fact]
        public void IdsGiveTheirDisplayText()
        {
            Assert.Equal("Realtime VBV", DataType.ToString(DataType.iM110TIvd));
            Assert.Equal("Q-Free Vehicle by vehicle data", DataType.ToString(DataType.iIxlaNoVbv));
            Assert.Equal("Golden River M660", DeviceType.ToString(DeviceType.iGrtM660));
            Assert.Equal("Csv", FileFormat.ToString(FileFormat.iCsv));
            // An id missing from the table gives null rather than throwing.
            Assert.Null(DataType.ToString(999));
        }

        [Fact]
        public void EveryServiceContractLoads()
        {
            // Found by reflection, so any IDc-named interface with ServiceContractAttribute
            // declared directly on it is checked.
            var contracts = typeof(IDcParser).Assembly.GetTypes()
                .Where(t => t.IsInterface && t.Name.StartsWith("IDc")
                    && t.IsDefined(typeof(System.ServiceModel.ServiceContractAttribute), false)).ToList();
            Assert.NotEmpty(contracts);
            foreach (Type contract in contracts)
                Assert.NotNull(ContractDescription.GetContract(contract));
            OperationDescription update = ContractDescription.GetContract(typeof(IDcSchedule)).Operations.Find("UpdateSchedule");
            // Messages[1] is the reply, so timeStamp must be in UpdateSchedule's response body.
            Assert.Contains(update.Messages[1].Body.Parts, p => p.Name == "timeStamp");
        }

        [Fact]
        public void RequestStatusGivesItsText()
        {
            var msg = new RequestStatusMsg { status = RequestStatus.sent, requestType = eRequestType.timeSync };
            Assert.Equal("Request sent (synchronise time)", msg.Message);
            msg.status = (RequestStatus)99;
            // An undefined status falls back to unknown status but keeps the request type text.
            Assert.Equal("unknown status (synchronise time)", msg.Message);
        }
    }
}
