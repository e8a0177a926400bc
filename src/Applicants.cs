/*
 * Holds one applicant as plain get/set properties over private fields, with no logic of its own.
 * ApplicantsController receives it as the request body, and Web API checks its data annotations
 * into ModelState. ApplicantsBLL then checks its identity numbers for duplicates and passes it to
 * ApplicantsService, and PutApplicants writes the new ApplicantId back into it before the
 * controller returns it. Reads come back as lists of it, built from a DataTable by
 * Helper.DataTableToList.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EDMSAPI
{
    /// <summary>
    /// Applicant record: what ApplicantsService writes, plus the descriptions and display names
    /// that GetApplicants selects beside the ids.
    /// </summary>
    public class Applicants
    {
        /// <summary>
        /// Int64 to match what ApplicantsService.PutApplicants returns. CheckValidation sends this
        /// id with every duplicate count, so on an insert the counts receive whatever id the client
        /// sent, or 0 when it was omitted.
        /// </summary>
        private Int64 _ApplicantId;
        private int _TitlePrefixId;
        private string _ApplicantName;
        private string _ApplicantRegionalName;
        /// <summary>
        /// Gender, type and subtype each have a code field and a Desc field beside it, and nothing
        /// in this class keeps the two in step.
        /// </summary>
        private string _ApplicantGender;
        private string _ApplicantGenderDesc;
        private string _ApplicantAddress;
        /// <summary>
        /// VillCityTownId, AreaId and CastId are plain int ids whose names sit in the display-name
        /// fields further down. An id that is never set stays 0.
        /// </summary>
        private int _VillCityTownId;
        private string _ApplicantPinCode;
        private int _AreaId;
        private int _CastId;
        private string _ApplicantType;
        private string _ApplicantTypeDesc;
        private string _ApplicantSubType;
        private string _ApplicantSubTypeDesc;
        private string _ApplicantPhoneNumber;
        private string _ApplicantMobileNumber;
        private string _ApplicantEmail;
        /// <summary>
        /// Of the identity numbers below, only Aadhar, PAN, TAN, TIN and CST are checked for
        /// duplicates; voting card, driving licence and bank passbook numbers get no check. A null
        /// or empty value skips its check, so any number of applicants may leave the same number
        /// blank.
        /// </summary>
        private string _ApplicantAadharCardNumber;
        private string _ApplicantVotingCardNo;
        private string _ApplicantDrivingLicenseNo;
        private string _ApplicantBankPassBook;
        private string _ApplicantPAN;
        private string _ApplicantTAN;
        private string _ApplicantTIN;
        private string _ApplicantCST;
        /// <summary>
        /// The two DateTime fields are non-nullable, so one that is never assigned reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private int _CrUserId;
        private DateTime _CrDateTime;
        private int _UpUserId;
        private DateTime _UpDateTime;
        /// <summary>
        /// These are display names for TitlePrefixId, VillCityTownId, AreaId and CastId, and
        /// nothing in this class derives them from the ids.
        /// </summary>
        private string _TitlePrefixName;
        private string _VillCityTownName;
        private string _AreaName;
        private string _CastName;

        /// <summary>
        /// ApplicantsBLL.PutApplicants sets this from the service's return value after the insert,
        /// so the 200 body of Put carries the new id.
        /// </summary>
        public Int64 ApplicantId
        {
            get { return _ApplicantId; }
            set { _ApplicantId = value; }
        }

        public int TitlePrefixId
        {
            get { return _TitlePrefixId; }
            set { _TitlePrefixId = value; }
        }

        /// <summary>
        /// ApplicantName is the only annotated property. ModelState fails when the name is missing,
        /// empty, whitespace or longer than 100 characters, and both write actions then answer 400
        /// before any database call; for example, 101 characters is rejected and exactly 100
        /// passes.
        /// </summary>
        [Required]
        [StringLength(100)]
        public string ApplicantName
        {
            get { return _ApplicantName; }
            set { _ApplicantName = value; }
        }

        public string ApplicantRegionalName
        {
            get { return _ApplicantRegionalName; }
            set { _ApplicantRegionalName = value; }
        }

        public string ApplicantGender
        {
            get { return _ApplicantGender; }
            set { _ApplicantGender = value; }
        }

        public string ApplicantGenderDesc
        {
            get { return _ApplicantGenderDesc; }
            set { _ApplicantGenderDesc = value; }
        }

        public string ApplicantAddress
        {
            get { return _ApplicantAddress; }
            set { _ApplicantAddress = value; }
        }

        public int VillCityTownId
        {
            get { return _VillCityTownId; }
            set { _VillCityTownId = value; }
        }

        public string ApplicantPinCode
        {
            get { return _ApplicantPinCode; }
            set { _ApplicantPinCode = value; }
        }

        public int AreaId
        {
            get { return _AreaId; }
            set { _AreaId = value; }
        }

        public int CastId
        {
            get { return _CastId; }
            set { _CastId = value; }
        }

        public string ApplicantType
        {
            get { return _ApplicantType; }
            set { _ApplicantType = value; }
        }

        public string ApplicantTypeDesc
        {
            get { return _ApplicantTypeDesc; }
            set { _ApplicantTypeDesc = value; }
        }

        public string ApplicantSubType
        {
            get { return _ApplicantSubType; }
            set { _ApplicantSubType = value; }
        }

        public string ApplicantSubTypeDesc
        {
            get { return _ApplicantSubTypeDesc; }
            set { _ApplicantSubTypeDesc = value; }
        }

        public string ApplicantPhoneNumber
        {
            get { return _ApplicantPhoneNumber; }
            set { _ApplicantPhoneNumber = value; }
        }

        public string ApplicantMobileNumber
        {
            get { return _ApplicantMobileNumber; }
            set { _ApplicantMobileNumber = value; }
        }

        public string ApplicantEmail
        {
            get { return _ApplicantEmail; }
            set { _ApplicantEmail = value; }
        }

        public string ApplicantAadharCardNumber
        {
            get { return _ApplicantAadharCardNumber; }
            set { _ApplicantAadharCardNumber = value; }
        }

        public string ApplicantVotingCardNo
        {
            get { return _ApplicantVotingCardNo; }
            set { _ApplicantVotingCardNo = value; }
        }

        public string ApplicantDrivingLicenseNo
        {
            get { return _ApplicantDrivingLicenseNo; }
            set { _ApplicantDrivingLicenseNo = value; }
        }

        public string ApplicantBankPassBook
        {
            get { return _ApplicantBankPassBook; }
            set { _ApplicantBankPassBook = value; }
        }

        public string ApplicantPAN
        {
            get { return _ApplicantPAN; }
            set { _ApplicantPAN = value; }
        }

        public string ApplicantTAN
        {
            get { return _ApplicantTAN; }
            set { _ApplicantTAN = value; }
        }

        public string ApplicantTIN
        {
            get { return _ApplicantTIN; }
            set { _ApplicantTIN = value; }
        }

        public string ApplicantCST
        {
            get { return _ApplicantCST; }
            set { _ApplicantCST = value; }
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

        public string TitlePrefixName
        {
            get { return _TitlePrefixName; }
            set { _TitlePrefixName = value; }
        }

        public string VillCityTownName
        {
            get { return _VillCityTownName; }
            set { _VillCityTownName = value; }
        }

        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }

        public string CastName
        {
            get { return _CastName; }
            set { _CastName = value; }
        }
    }
}
