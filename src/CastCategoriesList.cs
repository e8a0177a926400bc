/*
 * Carries only the id, name and short name of a cast category through plain get/set properties. It
 * has no validation attributes and no CrUserId, CrDateTime, UpUserId or UpDateTime, so any values,
 * including null or over-length names, pass through unchecked.
 */
namespace EDMSAPI
{
    public class CastCategoriesList
    {
        private int _CastCategoryId;
        private string _CastCategoryName;
        private string _CastCategoryShortName;

        public int CastCategoryId
        {
            get { return _CastCategoryId; }
            set { _CastCategoryId = value; }
        }

        public string CastCategoryName
        {
            get { return _CastCategoryName; }
            set { _CastCategoryName = value; }
        }

        public string CastCategoryShortName
        {
            get { return _CastCategoryShortName; }
            set { _CastCategoryShortName = value; }
        }
    }
}
