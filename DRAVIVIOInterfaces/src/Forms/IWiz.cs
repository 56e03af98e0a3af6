/*
 * A wizard contract: RunApplication takes an untyped object, and GetData returns a WizardOutData
 * carrying an eWizardResult, a message, an output XmlDocument and a reference object. WizardInData
 * pairs a reference object with an input XmlDocument.
 */
using System.Xml;

namespace DRAVIVIO.Interfaces.Forms
{
    public interface IWiz
    {
        void RunApplication(object wizardInData);

        WizardOutData GetData();
    }

    public struct WizardInData
    {
        public object clientRef;
        public XmlDocument InData;
    }

    public struct WizardOutData
    {
        public eWizardResult result;
        public string resultMessage;
        public XmlDocument OutData;
        public object clientRef;

    }

    public enum eWizardResult
    {
        success,
        failed,
        userCancelled
    }
}
