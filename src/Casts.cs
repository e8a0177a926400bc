/*
 * Holds one cast record as a plain mutable object whose properties only read and write private
 * fields. It links to a category through CastCategoryId and also carries CastCategoryName beside
 * it. The two are set independently, so nothing here keeps them consistent. The validation
 * attributes on the id and the names act only when a validator inspects the object.
 */
using System;

namespace EDMSAPI
{
    public class Casts
    {
        private int _CastId;
        private int _CastCategoryId;
        private string _CastName;
        private string _CastRegionalName;
        private string _CastShortName;
        private int _CrUserId;
        private DateTime _CrDateTime;
        private int _UpUserId;
        private DateTime _UpDateTime;
        private string _CastCategoryName;

        public int CastId
        {
            get { return _CastId; }
            set { _CastId = value; }
        }

        /// <summary>
        /// An int always holds a value, so Required is met even by 0 and cannot tell an omitted
        /// category id from a given one.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public int CastCategoryId
        {
            get { return _CastCategoryId; }
            set { _CastCategoryId = value; }
        }

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string CastName
        {
            get { return _CastName; }
            set { _CastName = value;  }
        }

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string CastRegionalName
        {
            get { return _CastRegionalName; }
            set { _CastRegionalName = value;  }
        }

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(8)]
        public string CastShortName
        {
            get { return _CastShortName; }
            set { _CastShortName = value;  }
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

        /// <summary>
        /// This property has no attributes, so validation accepts this name as null or at any
        /// length.
        /// </summary>
        public string CastCategoryName
        {
            get { return _CastCategoryName; }
            set { _CastCategoryName = value; }
        }
    }
}
