/*
 * Carries a receipt head's id, description and SrNo with no validation attributes or audit
 * properties. Values are stored exactly as assigned, including null descriptions.
 */
namespace EDMSAPI
{
    public class ReceiptHeadsList
    {
        private int _ReceiptHeadId;
        private string _ReceiptHeadDesc;
        private int _SrNo;

        public int ReceiptHeadId
        {
            get { return _ReceiptHeadId; }
            set { _ReceiptHeadId = value; }
        }
        
        public string ReceiptHeadDesc
        {
            get { return _ReceiptHeadDesc; }
            set { _ReceiptHeadDesc = value; }
        }

        public int SrNo
        {
            get { return _SrNo; }
            set { _SrNo = value; }
        }
    }
}
