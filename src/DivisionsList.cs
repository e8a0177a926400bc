/*
 * Carries only a division's id, name and short name through plain get/set properties. Nothing
 * validates them, so null or over-length values pass through as assigned.
 */
namespace EDMSAPI
{
    public class DivisionsList
    {
        private int _DivisionId;
        private string _DivisionName;
        private string _DivisionShortName;

        public int DivisionId
        {
            get { return _DivisionId; }
            set { _DivisionId = value; }
        }
        
        public string DivisionName
        {
            get { return _DivisionName; }
            set { _DivisionName = value; }
        }

        public string DivisionShortName
        {
            get { return _DivisionShortName; }
            set { _DivisionShortName = value; }
        }
    }
}
