/*
 * Holds one division record as a plain mutable object whose properties read and write private
 * fields with no logic. The names carry Required and StringLength attributes, which matter only
 * when a validator runs. The id and the CrUserId, CrDateTime, UpUserId and UpDateTime properties
 * are unchecked.
 */
using System;

namespace EDMSAPI
{
    public class Divisions
    {
        private int _DivisionId;
        private string _DivisionName;
        private string _DivisionRegionalName;
        private string _DivisionShortName;
        private int _CrUserId;
        private DateTime _CrDateTime;
        private int _UpUserId;
        private DateTime _UpDateTime;

        public int DivisionId
        {
            get { return _DivisionId; }
            set { _DivisionId = value; }
        }

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string DivisionName
        {
            get { return _DivisionName; }
            set { _DivisionName = value;  }
        }

        /// <summary>
        /// The regional name allows up to 100 characters, twice the 50 allowed for DivisionName,
        /// and Required rejects null, empty and whitespace-only values.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string DivisionRegionalName
        {
            get { return _DivisionRegionalName; }
            set { _DivisionRegionalName = value;  }
        }

        /// <summary>
        /// The short name is capped at 5 characters, so "ABCDE" passes and "ABCDEF" fails.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(5)]
        public string DivisionShortName
        {
            get { return _DivisionShortName; }
            set { _DivisionShortName = value;  }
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
