/*
 * Holds one public holiday as a plain mutable object: a date, a name, and the CrUserId,
 * CrDateTime, UpUserId and UpDateTime properties. Each property is a direct read and write of a
 * private field. The attributes on the date and the name work only when a validator examines the
 * object.
 */
using System;

namespace EDMSAPI
{
    public class PublicHolidays
    {
        private int _PublicHolidayId;
        private DateTime _PublicHolidayDate;
        private string _PublicHolidayName;
        private int _CrUserId;
        private DateTime _CrDateTime;
        private int _UpUserId;
        private DateTime _UpDateTime;

        public int PublicHolidayId
        {
            get { return _PublicHolidayId; }
            set { _PublicHolidayId = value; }
        }

        /// <summary>
        /// DateTime is a value type, so Required is always met; an unset date holds
        /// default(DateTime) and still passes validation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public DateTime PublicHolidayDate
        {
            get { return _PublicHolidayDate; }
            set { _PublicHolidayDate = value;  }
        }

        /// <summary>
        /// The name must be non-blank and at most 100 characters.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string PublicHolidayName
        {
            get { return _PublicHolidayName; }
            set { _PublicHolidayName = value;  }
        }

        public int CrUserId
        {
            get { return _CrUserId; }
            set { _CrUserId = value; }
        }

        public DateTime CrDateTime
        {
            get { return _CrDateTime; }
            set { _CrDateTime = value; }
        }

        public int UpUserId
        {
            get { return _UpUserId; }
            set { _UpUserId = value; }
        }

        public DateTime UpDateTime
        {
            get { return _UpDateTime; }
            set { _UpDateTime = value; }
        }
    }
}
