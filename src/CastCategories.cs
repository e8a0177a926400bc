/*
 * Holds one cast category record as a plain mutable object, and each public property just reads or
 * writes its own private field. The three name properties carry Required and StringLength
 * attributes. These take effect only when a validator inspects the object; the setters themselves
 * accept any value. The id and the CrUserId, CrDateTime, UpUserId and UpDateTime properties carry
 * no attributes, and an unset DateTime holds default(DateTime).
 */
using System;

namespace EDMSAPI
{
    public class CastCategories
    {
        private int _CastCategoryId;
        private string _CastCategoryName;
        private string _CastCategoryRegionalName;
        private string _CastCategoryShortName;
        private int _CrUserId;
        private DateTime _CrDateTime;
        private int _UpUserId;
        private DateTime _UpDateTime;

        public int CastCategoryId
        {
            get { return _CastCategoryId; }
            set { _CastCategoryId = value; }
        }

        /// <summary>
        /// Required rejects null, empty and whitespace-only strings, and StringLength(50) allows up
        /// to 50 characters, so a 51-character name fails validation.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        [System.ComponentModel.DataAnnotations.Required]
        public string CastCategoryName
        {
            get { return _CastCategoryName; }
            set { _CastCategoryName = value;  }
        }

        [System.ComponentModel.DataAnnotations.StringLength(100)]
        [System.ComponentModel.DataAnnotations.Required]
        public string CastCategoryRegionalName
        {
            get { return _CastCategoryRegionalName; }
            set { _CastCategoryRegionalName = value;  }
        }
        
        /// <summary>
        /// The short name is capped at 8 characters: "ABCDEFGH" passes and "ABCDEFGHI" fails.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(8)]
        [System.ComponentModel.DataAnnotations.Required]
        public string CastCategoryShortName
        {
            get { return _CastCategoryShortName; }
            set { _CastCategoryShortName = value;  }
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
