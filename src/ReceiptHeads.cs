/*
 * Holds one receipt head as a plain mutable object whose properties read and write private fields.
 * Only ReceiptHeadDesc is validated, and only when a validator runs. SrNo, the id and the
 * CrUserId, CrDateTime, UpUserId and UpDateTime properties accept any value.
 */
using System;

namespace EDMSAPI
{
    public class ReceiptHeads
    {
        private int _ReceiptHeadId;
        private string _ReceiptHeadDesc;
        private int _CrUserId;
        private DateTime _CrDateTime;
        private int _UpUserId;
        private DateTime _UpDateTime;
        private int _SrNo;

        public int ReceiptHeadId
        {
            get { return _ReceiptHeadId; }
            set { _ReceiptHeadId = value; }
        }

        /// <summary>
        /// The description must be non-blank and at most 100 characters.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        [System.ComponentModel.DataAnnotations.Required]
        public string ReceiptHeadDesc
        {
            get { return _ReceiptHeadDesc; }
            set { _ReceiptHeadDesc = value;  }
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
        /// SrNo has no range check, so zero, negative and duplicate values are all accepted here.
        /// </summary>
        public int SrNo
        {
            get { return _SrNo; }
            set { _SrNo = value; }
        }
    }
}
