/*
 * Builds SQL text for the Applicants table and runs it through a dbHandler. The operations are
 * inserts, full-row updates, deletes, filtered lookups with joined names, short id/name lists, and
 * counts used to check whether identifying numbers are already taken. Every string value goes
 * through SqlValue before it is placed inside single quotes, while numeric ids are concatenated
 * directly. Lookup queries start from WHERE 1=1 so each optional filter can append its own AND
 * clause, and a zero or empty argument skips that filter. Each public method catches any exception
 * and throws it again to the caller.
 */
using System;
using System.Data;

namespace EDMSAPI
{

    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls; every method except one
    /// count overload uses the dbHandler passed in by the caller.
    /// </summary>
    public class ApplicantsService
    {
        /// <summary>
        /// Turns any value into text and doubles each single quote so the text can sit inside a
        /// quoted SQL literal, for example O'Neil becomes O''Neil; a null object becomes an empty
        /// string through Convert.ToString.
        /// </summary>
        private static string SqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// Inserts one applicant, stores the value returned for the batch into
        /// Applicants.ApplicantId, and returns that same value.
        /// </summary>
        public Int64 PutApplicants(Applicants Applicants, dbHandler dbHandler)
        {
            try
            {
                string strQuery = "";
                // Column order in the INSERT list must match the order in which values are
                // appended below; TitlePrefixId and VillCityTownId are written as bare numbers, so
                // zero is stored as 0 rather than NULL.
                strQuery = "INSERT INTO  Applicants ( TitlePrefixId, ApplicantName, ApplicantRegionalName, ApplicantGender, ApplicantAddress, VillCityTownId, ApplicantPinCode, AreaId, CastId, ApplicantType, ApplicantSubType, ApplicantPhoneNumber, ApplicantMobileNumber, ApplicantEmail, ApplicantAadharCardNumber, ApplicantVotingCardNo, ApplicantDrivingLicenseNo, ApplicantBankPassBook, ApplicantPAN, ApplicantTAN, ApplicantTIN, ApplicantCST, CrUserId, CrDateTime) VALUES(" + Applicants.TitlePrefixId + ",'" + SqlValue(Applicants.ApplicantName) + "','" + SqlValue(Applicants.ApplicantRegionalName) + "','" + SqlValue(Applicants.ApplicantGender) + "','" + SqlValue(Applicants.ApplicantAddress) + "'," + Applicants.VillCityTownId + ",'" + SqlValue(Applicants.ApplicantPinCode) + "',";
                // A zero AreaId is written as SQL NULL instead of 0, so the row carries no area
                // and the LEFT OUTER JOIN in the lookups yields an empty AreaName; AreaId 5 is
                // written as 5.
                if (Applicants.AreaId == 0)
                {
                    strQuery += "NULL,";
                }
                else
                {
                    strQuery += Applicants.AreaId + ",";
                }
                // Same zero-to-NULL rule as AreaId, applied to CastId.
                if (Applicants.CastId == 0)
                {
                    strQuery += "NULL,";
                }
                else
                {
                    strQuery += Applicants.CastId + ",";
                }
                // CrDateTime comes from the database server clock through GETDATE(), not from the
                // caller's machine.
                strQuery += "'" + SqlValue(Applicants.ApplicantType) + "','" + SqlValue(Applicants.ApplicantSubType) + "','" + SqlValue(Applicants.ApplicantPhoneNumber) + "','" + SqlValue(Applicants.ApplicantMobileNumber) + "','" + SqlValue(Applicants.ApplicantEmail) + "','" + SqlValue(Applicants.ApplicantAadharCardNumber) + "','" + SqlValue(Applicants.ApplicantVotingCardNo) + "','" + SqlValue(Applicants.ApplicantDrivingLicenseNo) + "','" + SqlValue(Applicants.ApplicantBankPassBook) + "','" + SqlValue(Applicants.ApplicantPAN) + "','" + SqlValue(Applicants.ApplicantTAN) + "','" + SqlValue(Applicants.ApplicantTIN) + "','" + SqlValue(Applicants.ApplicantCST) + "'," + Applicants.CrUserId + ",GETDATE())";
                // The identity query is appended to the same batch so that it runs right after the
                // INSERT, within the same command.
                strQuery = strQuery + "SELECT @@IDENTITY";
                Applicants.ApplicantId = dbHandler.ExecuteNonQuery(strQuery);
                return Applicants.ApplicantId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Overwrites every editable column of the applicant whose ApplicantId matches, so the
        /// caller must pass a fully populated object; fields left empty are saved as empty strings.
        /// </summary>
        public void PostApplicants(Applicants Applicants, dbHandler dbHandler)
        {
            try
            {
                string strQuery = "";
                strQuery = "UPDATE Applicants SET TitlePrefixId = " + Applicants.TitlePrefixId + ",ApplicantName = '" + SqlValue(Applicants.ApplicantName) + "',ApplicantRegionalName = '" + SqlValue(Applicants.ApplicantRegionalName) + "',ApplicantGender = '" + SqlValue(Applicants.ApplicantGender) + "',ApplicantAddress = '" + SqlValue(Applicants.ApplicantAddress) + "',VillCityTownId = " + Applicants.VillCityTownId + ",ApplicantPinCode = '" + SqlValue(Applicants.ApplicantPinCode) + "',";
                // Mirrors the insert: an AreaId or CastId of zero clears the column to NULL.
                if (Applicants.AreaId == 0)
                {
                    strQuery += " AreaId = NULL,";
                }
                else
                {
                    strQuery += "AreaId = " + Applicants.AreaId + ",";
                }
                if (Applicants.CastId == 0)
                {
                    strQuery += " CastId = NULL,";
                }
                else
                {
                    strQuery += "CastId = " + Applicants.CastId + ",";
                }
                // UpUserId and the server-side UpDateTime record who last changed the row and
                // when; CrUserId and CrDateTime are not touched.
                strQuery += "ApplicantType = '" + SqlValue(Applicants.ApplicantType) + "',ApplicantSubType = '" + SqlValue(Applicants.ApplicantSubType) + "',ApplicantPhoneNumber = '" + SqlValue(Applicants.ApplicantPhoneNumber) + "',ApplicantMobileNumber = '" + SqlValue(Applicants.ApplicantMobileNumber) + "',ApplicantEmail = '" + SqlValue(Applicants.ApplicantEmail) + "',ApplicantAadharCardNumber = '" + SqlValue(Applicants.ApplicantAadharCardNumber) + "',ApplicantVotingCardNo = '" + SqlValue(Applicants.ApplicantVotingCardNo) + "',ApplicantDrivingLicenseNo = '" + SqlValue(Applicants.ApplicantDrivingLicenseNo) + "',ApplicantBankPassBook = '" + SqlValue(Applicants.ApplicantBankPassBook) + "',ApplicantPAN = '" + SqlValue(Applicants.ApplicantPAN) + "',ApplicantTAN = '" + SqlValue(Applicants.ApplicantTAN) + "',ApplicantTIN = '" + SqlValue(Applicants.ApplicantTIN) + "',ApplicantCST = '" + SqlValue(Applicants.ApplicantCST) + "',UpUserId = " + Applicants.UpUserId + ",UpDateTime = GetDate() WHERE ApplicantId =" + Applicants.ApplicantId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Removes the row with exactly this ApplicantId; an id with no matching row changes
        /// nothing.
        /// </summary>
        public void DeleteApplicants(Int64 ApplicantId, dbHandler dbHandler)
        {
            try
            {
                string strQuery = "";
                strQuery = "DELETE FROM Applicants WHERE ApplicantId =" + ApplicantId;
                dbHandler.ExecuteNonQuery(strQuery);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns applicant rows with descriptive columns and joined names; with every filter left
        /// at its default, all applicants that have a matching town are returned.
        /// </summary>
        public DataTable GetApplicants(dbHandler dbHandler, Int64 ApplicantId = 0, int VillCityTownId = 0, string ApplicantName = "")
        {
            try
            {
                string strQuery = "";
                // The INNER JOIN on VillageCityTowns drops applicants whose VillCityTownId has no
                // town row, while title, area and cast use outer joins and may come back empty.
                // The CASE expressions turn stored codes into labels, for example ApplicantType
                // 'CS' gives 'Consumer And Supplier'; any code not listed falls into the ELSE
                // label. AreaName appears twice in the select list.
                strQuery = "SELECT Applicants.ApplicantId, Applicants.TitlePrefixId, Applicants.ApplicantName, Applicants.ApplicantRegionalName, Applicants.ApplicantGender, CASE WHEN Applicants.ApplicantGender ='M' THEN 'Male'  WHEN Applicants.ApplicantGender='F' THEN 'Female' ELSE 'N.A.' END AS ApplicantGenderDesc , Applicants.ApplicantAddress, Applicants.VillCityTownId, Applicants.ApplicantPinCode, Applicants.AreaId, Applicants.CastId, RTrim(Applicants.ApplicantType) As ApplicantType ,  CASE WHEN  Applicants.ApplicantType='C' THEN 'Consumer' WHEN Applicants.ApplicantType='S' THEN 'Supplier' WHEN Applicants.ApplicantType='E' THEN 'Employee'  WHEN Applicants.ApplicantType='CS' THEN 'Consumer And Supplier' WHEN Applicants.ApplicantType='CE' THEN 'Consumer and Employee' ELSE 'Consumer and Supplier and Employee' END AS ApplicantTypeDesc , Rtrim(Applicants.ApplicantSubType) AS ApplicantSubType , CASE WHEN Applicants.ApplicantSubType='I' THEN 'Individual'  WHEN Applicants.ApplicantSubType='PB' THEN 'Public Origination' WHEN Applicants.ApplicantSubType='PR' THEN 'Private Origination' WHEN Applicants.ApplicantSubType='CO' THEN 'Co-operation Origination' WHEN Applicants.ApplicantSubType='SG' THEN 'State Government' ELSE 'Central Government' END AS ApplicantSubTypeDesc, Applicants.ApplicantPhoneNumber, Applicants.ApplicantMobileNumber, Applicants.ApplicantEmail,  Applicants.ApplicantAadharCardNumber, Applicants.ApplicantPAN, Applicants.ApplicantTAN, Applicants.ApplicantTIN, Applicants.ApplicantCST, Applicants.CrUserId, Applicants.CrDateTime, Applicants.UpUserId, Applicants.UpDateTime,VillageTownCityAreas.AreaId,VillageTownCityAreas.AreaName, TitlePrefixes.TitlePrefixName, VillageCityTowns.VillCityTownName, VillageTownCityAreas.AreaName, Casts.CastName ,Applicants.ApplicantVotingCardNo,Applicants.ApplicantDrivingLicenseNo,Applicants.ApplicantBankPassBook FROM   Applicants LEFT OUTER JOIN TitlePrefixes ON Applicants.TitlePrefixId = TitlePrefixes.TitlePrefixId INNER JOIN VillageCityTowns ON Applicants.VillCityTownId = VillageCityTowns.VillCityTownId LEFT OUTER JOIN VillageTownCityAreas ON Applicants.AreaId = VillageTownCityAreas.AreaId LEFT OUTER JOIN Casts ON Applicants.CastId = Casts.CastId WHERE 1=1 ";
                if (ApplicantId != 0)
                {
                    strQuery += " AND Applicants.ApplicantId =" + ApplicantId;
                }
                if (VillCityTownId != 0)
                {
                    strQuery += " AND Applicants.VillCityTownId  =" + VillCityTownId;
                }
                // The name filter is a prefix match: passing Ram matches every name that starts
                // with Ram.
                if (ApplicantName != "")
                {
                    strQuery = strQuery + " AND Applicants.ApplicantName Like '" + SqlValue(ApplicantName) + "%'";
                }
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns ApplicantId and ApplicantName pairs sorted by name, for filling selection lists.
        /// </summary>
        public DataTable GetApplicantsList(dbHandler dbHandler, string ApplicantType = "", bool ForPowConn = false, Int64 ApplicantId = 0, bool ForConnTransfer = false)
        {
            try
            {
                string strQuery = "";
                strQuery = "SELECT ApplicantId,ApplicantName FROM Applicants WHERE 1=1 ";
                if (ApplicantId != 0)
                {
                    strQuery += " AND ApplicantId =" + ApplicantId;
                }
                // Excludes applicants whose ApplicantType equals the given code exactly; a
                // combined code such as CS is a separate value, so excluding C does not exclude
                // CS.
                if (ApplicantType != "" && ApplicantType != null)
                {
                    strQuery = strQuery + " AND  Applicants.ApplicantType NOT IN ('" + SqlValue(ApplicantType) + "') ";
                }
                // Keeps only applicants that appear in PowerConnections.
                if (ForPowConn != false)
                {
                    strQuery += " AND  Applicants.ApplicantId In (Select ApplicantId From PowerConnections ) ";
                }
                // Keeps only applicants absent from PowerConnections; if both flags are true the
                // two conditions exclude each other and no rows come back.
                if (ForConnTransfer != false)
                {
                    strQuery += " AND  Applicants.ApplicantId NOT In (Select ApplicantId From PowerConnections ) ";
                }
                strQuery += " Order By ApplicantName ";

                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Counts applicants that match every non-empty value given, leaving out the row with
        /// ApplicantId when it is non-zero. A result of zero means the values are free. For
        /// example, when applicant 7 is being edited with PAN X1, rows with PAN X1 other than 7 are
        /// counted. This overload opens its own dbHandler instead of using one from the caller.
        /// </summary>
        public int GetApplicantsCount(Int64 ApplicantId = 0, string ApplicantName = "", string ApplicantAadharCardNumber = "", string ApplicantPAN = "", string ApplicantTAN = "", string ApplicantTIN = "", string ApplicantCST = "")
        {
            try
            {
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM Applicants WHERE 1=1 ";
                // A null argument passes this check and SqlValue turns it into an empty string, so
                // the filter then matches rows whose value is ''.
                if (ApplicantName != "")
                {
                    strQuery = strQuery + "AND ApplicantName ='" + SqlValue(ApplicantName) + "'";
                }
                if (ApplicantAadharCardNumber != "")
                {
                    strQuery = strQuery + "AND ApplicantAadharCardNumber ='" + SqlValue(ApplicantAadharCardNumber) + "'";
                }
                if (ApplicantPAN != "")
                {
                    strQuery = strQuery + "AND ApplicantPAN ='" + SqlValue(ApplicantPAN) + "'";
                }
                if (ApplicantTAN != "")
                {
                    strQuery = strQuery + "AND ApplicantTAN ='" + SqlValue(ApplicantTAN) + "'";
                }
                if (ApplicantTIN != "")
                {
                    strQuery = strQuery + "AND ApplicantTIN ='" + SqlValue(ApplicantTIN) + "'";
                }
                if (ApplicantCST != "")
                {
                    strQuery = strQuery + "AND ApplicantCST ='" + SqlValue(ApplicantCST) + "'";
                }
                if (ApplicantId != 0)
                {
                    // Leaving out the applicant's own row lets an edit keep its existing values
                    // without counting itself as a duplicate.
                    strQuery = strQuery + "AND ApplicantId <> " + ApplicantId;
                }
                dbHandler dbHandler = new dbHandler();

                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same count as the overload above, but it runs on the caller's dbHandler and has no name
        /// filter.
        /// </summary>
        public int GetApplicantsCount(dbHandler dbHandler, Int64 ApplicantId = 0, string ApplicantAadharCardNumber = "", string ApplicantPAN = "", string ApplicantTAN = "", string ApplicantTIN = "", string ApplicantCST = "")
        {
            try
            {
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM Applicants WHERE 1=1 ";
                if (ApplicantAadharCardNumber != "")
                {
                    strQuery = strQuery + "AND ApplicantAadharCardNumber ='" + SqlValue(ApplicantAadharCardNumber) + "'";
                }
                if (ApplicantPAN != "")
                {
                    strQuery = strQuery + "AND ApplicantPAN ='" + SqlValue(ApplicantPAN) + "'";
                }
                if (ApplicantTAN != "")
                {
                    strQuery = strQuery + "AND ApplicantTAN ='" + SqlValue(ApplicantTAN) + "'";
                }
                if (ApplicantTIN != "")
                {
                    strQuery = strQuery + "AND ApplicantTIN ='" + SqlValue(ApplicantTIN) + "'";
                }
                if (ApplicantCST != "")
                {
                    strQuery = strQuery + "AND ApplicantCST ='" + SqlValue(ApplicantCST) + "'";
                }
                if (ApplicantId != 0)
                {
                    strQuery = strQuery + "AND ApplicantId <> " + ApplicantId;
                }
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns contact and identity columns for one applicant; with ApplicantId 0 no filter is
        /// added and every applicant with a matching town is returned.
        /// </summary>
        public DataTable GetApplicantsByNumber(dbHandler dbHandler, Int64 ApplicantId)
        {
            try
            {
                string strQuery = "";
                strQuery = "SELECT Applicants.ApplicantId, Applicants.ApplicantName, Applicants.ApplicantAddress, Applicants.VillCityTownId, Applicants.ApplicantPinCode, Applicants.AreaId, Applicants.ApplicantPhoneNumber, Applicants.ApplicantMobileNumber, Applicants.ApplicantEmail, VillageCityTowns.VillCityTownName, Applicants.ApplicantAadharCardNumber, Applicants.ApplicantVotingCardNo, Applicants.ApplicantDrivingLicenseNo, Applicants.ApplicantBankPassBook, VillageTownCityAreas.AreaName FROM Applicants INNER JOIN VillageCityTowns ON Applicants.VillCityTownId = VillageCityTowns.VillCityTownId LEFT OUTER JOIN VillageTownCityAreas ON Applicants.AreaId = VillageTownCityAreas.AreaId WHERE 1=1 ";
                if (ApplicantId != 0)
                {
                    strQuery += " AND ApplicantId =" + ApplicantId;
                }
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Searches by name prefix, town and MemShipNo, each skipped when empty or zero, and sorts
        /// the results by applicant name.
        /// </summary>
        public DataTable GetApplicantsDetailsByNameAndVillage(dbHandler dbHandler, string ApplicantName, Int64 MemShipNo, int VillCityTownId)
        {

            try
            {
                string strQuery = "";
                strQuery = "SELECT Applicants.ApplicantId, Applicants.ApplicantName, Applicants.ApplicantAddress, Applicants.VillCityTownId, Applicants.ApplicantPinCode, Applicants.AreaId, Applicants.ApplicantPhoneNumber, Applicants.ApplicantMobileNumber, Applicants.ApplicantEmail, VillageCityTowns.VillCityTownName, VillageTownCityAreas.AreaName FROM Applicants INNER JOIN VillageCityTowns ON Applicants.VillCityTownId = VillageCityTowns.VillCityTownId LEFT OUTER JOIN VillageTownCityAreas ON Applicants.AreaId = VillageTownCityAreas.AreaId WHERE 1=1 ";
                if (ApplicantName != "")
                {
                    strQuery = strQuery + " AND Applicants.ApplicantName Like '" + SqlValue(ApplicantName) + "%'";
                }
                if (VillCityTownId != 0)
                {
                    strQuery += " AND VillageCityTowns.VillCityTownId =" + VillCityTownId;
                }
                if (MemShipNo != 0)
                {
                    // Filters on the MemShipNo column of Applicants, which this service never
                    // writes when it inserts or updates a row.
                    strQuery += " AND Applicants.MemShipNo =" + MemShipNo;
                }
                strQuery += " order by Applicants.ApplicantName";
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns only applicants whose type code is exactly S; combined codes such as CS are not
        /// included.
        /// </summary>
        public DataTable GetApplicantsSuppliersList(dbHandler dbHandler)
        {
            try
            {
                string strQuery = "";
                strQuery = "SELECT ApplicantId,ApplicantName FROM Applicants WHERE ApplicantType ='S'";
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Overwrites five contact and identity columns of one applicant. Any argument left at its
        /// default is saved as an empty string rather than leaving the column unchanged. UpUserId
        /// and UpDateTime are not updated here.
        /// </summary>
        public void UpdateApplicantThroughPowerConn(dbHandler dbHandler, Int64 ApplicantId, string ApplicantMobileNumber = "", string ApplicantAadharCardNumber = "", string ApplicantDrivingLicenseNo = "", string ApplicantVotingCardNo = "", string ApplicantBankPassBook = "")
        {
            try
            {
                string strQuery = "";
                strQuery = "UPDATE Applicants SET ApplicantMobileNumber = '" + SqlValue(ApplicantMobileNumber) + "',ApplicantAadharCardNumber = '" + SqlValue(ApplicantAadharCardNumber) +
                    "',ApplicantDrivingLicenseNo = '" + SqlValue(ApplicantDrivingLicenseNo) + "',ApplicantVotingCardNo = '" + SqlValue(ApplicantVotingCardNo) +
                    "',ApplicantBankPassBook = '" + SqlValue(ApplicantBankPassBook) + "' WHERE ApplicantId =" + ApplicantId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
