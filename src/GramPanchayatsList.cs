/*
 * Carries a gram panchayat's id, name and short name only. It has no validation attributes or
 * audit properties, so names of any length, even past the 500 characters GramPanchayats allows,
 * pass through unchecked.
 */
namespace EDMSAPI
{
    public class GramPanchayatsList
    {
        private int _GramPanchayatId;
        private string _GramPanchayatName;
        private string _GramPanchayatShortName;

        public int GramPanchayatId
        {
            get { return _GramPanchayatId; }
            set { _GramPanchayatId = value; }
        }

        public string GramPanchayatName
        {
            get { return _GramPanchayatName; }
            set { _GramPanchayatName = value; }
        }

        public string GramPanchayatShortName
        {
            get { return _GramPanchayatShortName; }
            set { _GramPanchayatShortName = value; }
        }
    }
}
