/*
 * Carries only a holiday's id and name, without the date, and nothing validates the name.
 */
namespace EDMSAPI
{
    public class PublicHolidaysList
    {
        private int _PublicHolidayId;
        private string _PublicHolidayName;

        public int PublicHolidayId
        {
            get { return _PublicHolidayId; }
            set { _PublicHolidayId = value; }
        }
        
        public string PublicHolidayName
        {
            get { return _PublicHolidayName; }
            set { _PublicHolidayName = value; }
        }
    }
}
