/*
 * Holds one district record as a plain mutable object, and each property simply reads or writes a
 * private field. A district points to its state through StateId and carries StateName alongside
 * it. The two are set separately, with nothing keeping them in step. The StringLength limits on
 * the names take effect only when a validator examines the object.
 */
using System;

namespace EDMSAPI
{
    public class Districts
    {
        private int _DistrictId;
        private string _DistrictName;
        private string _DistrictRegionalName;
        private string _DistrictShortName;
        private int _StateId;
        private int _CrUserId;
        private DateTime _CrDateTime;
        private int _UpUserId;
        private DateTime _UpDateTime;
        private string _StateName;

        public int DistrictId
        {
            get { return _DistrictId; }
            set { _DistrictId = value; }
        }

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string DistrictName
        {
            get { return _DistrictName; }
            set { _DistrictName = value;  }
        }

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string DistrictRegionalName
        {
            get { return _DistrictRegionalName; }
            set { _DistrictRegionalName = value;  }
        }

        /// <summary>
        /// The district short name allows at most 5 characters, fewer than the 8 allowed for cast
        /// short names, and Required also rejects an empty or whitespace-only value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(5)]
        public string DistrictShortName
        {
            get { return _DistrictShortName; }
            set { _DistrictShortName = value;  }
        }

        /// <summary>
        /// Required on an int is always met because 0 is a value, so a StateId of 0 passes
        /// validation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public int StateId
        {
            get { return _StateId; }
            set { _StateId = value; }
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

        public string StateName
        {
            get { return _StateName; }
            set { _StateName = value; }
        }
    }
}
