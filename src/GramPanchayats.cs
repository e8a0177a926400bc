/*
 * Holds one gram panchayat record as a plain mutable object, and every property just reads or
 * writes its private field. Validation attributes limit the names, but they take effect only when
 * a validator examines the object. The id and the CrUserId, CrDateTime, UpUserId and UpDateTime
 * properties have no checks at all.
 */
using System;

namespace EDMSAPI
{
    public class GramPanchayats
    {
        private int _GramPanchayatId;
        private string _GramPanchayatName;
        private string _GramPanchayatRegionalName;
        private string _GramPanchayatShortName;
        private int _CrUserId;
        private DateTime _CrDateTime;
        private int _UpUserId;
        private DateTime _UpDateTime;

        public int GramPanchayatId
        {
            get { return _GramPanchayatId; }
            set { _GramPanchayatId = value; }
        }

        /// <summary>
        /// Both the name and the regional name allow up to 500 characters, far more than the 50 and
        /// 100 allowed in Districts and Divisions.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(500)]
        [System.ComponentModel.DataAnnotations.Required]
        public string GramPanchayatName
        {
            get { return _GramPanchayatName; }
            set { _GramPanchayatName = value;  }
        }

        [System.ComponentModel.DataAnnotations.StringLength(500)]
        [System.ComponentModel.DataAnnotations.Required]
        public string GramPanchayatRegionalName
        {
            get { return _GramPanchayatRegionalName; }
            set { _GramPanchayatRegionalName = value;  }
        }

        /// <summary>
        /// The short name stays at 5 characters despite the longer names, and Required rejects
        /// null, empty or whitespace-only values.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(5)]
        public string GramPanchayatShortName
        {
            get { return _GramPanchayatShortName; }
            set { _GramPanchayatShortName = value;  }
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
