/*
 * Carries just a cast's id, name and short name through plain get/set properties. It has no
 * validation attributes, no CrUserId or UpUserId fields, and no CastCategoryId link of the kind
 * Casts holds.
 */
namespace EDMSAPI
{
    public class CastsList
    {
        private int _CastId;
        private string _CastName;
        private string _CastShortName;

        public int CastId
        {
            get { return _CastId; }
            set { _CastId = value; }
        }

        public string CastName
        {
            get { return _CastName; }
            set { _CastName = value; }
        }

        public string CastShortName
        {
            get { return _CastShortName; }
            set { _CastShortName = value; }
        }
    }
}
