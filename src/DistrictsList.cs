/*
 * Carries a district's id, name and short name only. It has no validation attributes, no CrUserId
 * or UpUserId fields and no StateId, so any values, including null names, are stored exactly as
 * given.
 */
namespace EDMSAPI
{
    public class DistrictsList
    {
        private int _DistrictId;
        private string _DistrictName;
        private string _DistrictShortName;

        public int DistrictId
        {
            get { return _DistrictId; }
            set { _DistrictId = value; }
        }
        
        public string DistrictName
        {
            get { return _DistrictName; }
            set { _DistrictName = value; }
        }

        public string DistrictShortName
        {
            get { return _DistrictShortName; }
            set { _DistrictShortName = value; }
        }
    }
}
