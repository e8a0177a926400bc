/*
 * Sits between ApplicantsController and ApplicantsService. Each write builds a dbHandler with
 * true, runs CheckValidation on that same handler, and calls the service and commits only when the
 * error list is empty. A non-empty list rolls the handler back, and so does any exception, which
 * is then rethrown. Reads build a handler with false, take a DataTable from the service and
 * convert it to Applicants through Helper.DataTableToList. Duplicate numbers come back as a list
 * rather than being thrown.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;

    /// <summary>
    /// Business rules for applicants: writes are validated and applied in one transaction; an
    /// Aadhar card, PAN, TAN, TIN or CST number, where given, belongs to one applicant only.
    /// </summary>
    public class ApplicantsBLL
    {
        /// <summary>
        /// Insert path, reached from the controller's Put. The duplicate counts and the insert run
        /// through one handler, which is then committed or rolled back as a whole; when there are
        /// errors, nothing is written and the list goes back for a 400.
        /// </summary>
        public List<EdmsValidation> PutApplicants(Applicants Applicants)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(Applicants, dbHandler);
                if (lsterr.Count == 0)
                {
                    ApplicantsService objApplicantsService = new ApplicantsService();
                    // The service returns the new id, and writing it into the object lets the
                    // controller answer with the stored id. Commit runs only after the insert has
                    // returned.
                    Applicants.ApplicantId = objApplicantsService.PutApplicants(Applicants, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    // Ends the handler even though nothing was written, so every path out of this
                    // method calls Commit or RollBack.
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                // Covers failures in validation, the insert and Commit alike. The error is
                // rethrown after the rollback, so the controller receives no error list in that
                // case.
                dbHandler.RollBack();
                throw err;
            }
        }

        /// <summary>
        /// Update path, reached from the controller's Post, with the same steps as PutApplicants.
        /// Here the service call returns nothing, and ApplicantId stays as sent, which is also the
        /// id CheckValidation passes to its counts.
        /// </summary>
        public List<EdmsValidation> PostApplicants(Applicants Applicants)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(Applicants, dbHandler);
                if (lsterr.Count == 0)
                {
                    ApplicantsService objApplicantsService = new ApplicantsService();
                    objApplicantsService.PostApplicants(Applicants, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }

        /// <summary>
        /// Runs no validation and no reference check. The delete uses its own handler, 200 is
        /// returned only after Commit, and a failure rolls back and rethrows.
        /// </summary>
        public HttpResponseMessage DeleteApplicants(Int64 ApplicantId)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                ApplicantsService objApplicantsService = new ApplicantsService();
                objApplicantsService.DeleteApplicants(ApplicantId, dbHandler);
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }

        /// <summary>
        /// 0 and "" skip a filter; ApplicantName matches names that start with it.
        /// </summary>
        public IEnumerable<Applicants> GetApplicants(Int64 ApplicantId = 0, int VillCityTownId = 0, string ApplicantName = "")
        {
            try
            {
                var objApplicantsService = new ApplicantsService();
                // Read handler created with false; it is handed to the service and is neither
                // committed nor rolled back here.
                dbHandler dbHandler = new dbHandler(false);
                var table = objApplicantsService.GetApplicants(dbHandler, ApplicantId, VillCityTownId, ApplicantName);
                return Helper.DataTableToList<Applicants>(table);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// The type, flags and id are forwarded to the service unchanged; this method does no
        /// filtering of its own.
        /// </summary>
        public IEnumerable<Applicants> GetApplicantsList(string ApplicantType = "", bool ForPowConn = false, Int64 ApplicantId = 0, bool ForConnTransfer = false)
        {
            try
            {
                var objApplicantsService = new ApplicantsService();
                dbHandler dbHandler = new dbHandler(false);
                var table = objApplicantsService.GetApplicantsList(dbHandler, ApplicantType, ForPowConn, ApplicantId, ForConnTransfer);
                return Helper.DataTableToList<Applicants>(table);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public IEnumerable<Applicants> GetApplicantsByNumber(Int64 ApplicantId)
        {
            try
            {
                var objApplicantsService = new ApplicantsService();
                dbHandler dbHandler = new dbHandler(false);
                var table = objApplicantsService.GetApplicantsByNumber(dbHandler, ApplicantId);
                return Helper.DataTableToList<Applicants>(table);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// MemShipNo goes to the service as Int64 with no default, and none of the three arguments
        /// has a default.
        /// </summary>
        public IEnumerable<Applicants> GetApplicantsDetailsByNameAndVillage(string ApplicantName, Int64 MemShipNo, int VillCityTownId)
        {
            try
            {
                var objApplicantsService = new ApplicantsService();
                dbHandler dbHandler = new dbHandler(false);
                var table = objApplicantsService.GetApplicantsDetailsByNameAndVillage(dbHandler, ApplicantName, MemShipNo, VillCityTownId);
                return Helper.DataTableToList<Applicants>(table);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public IEnumerable<Applicants> GetApplicantsSuppliersList()
        {
            try
            {
                var objApplicantsService = new ApplicantsService();
                dbHandler dbHandler = new dbHandler(false);
                var table = objApplicantsService.GetApplicantsSuppliersList(dbHandler);
                return Helper.DataTableToList<Applicants>(table);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// One count per number that is given, with ApplicantId passed so the row being updated is
        /// excluded.
        /// </summary>
        public List<EdmsValidation> CheckValidation(Applicants Applicants, dbHandler dbHandler)
        {
            // The checks are independent, so several can fail together. An applicant whose PAN and
            // TAN counts both come back above 0 gets two entries, with Ids ApplicantPAN and
            // ApplicantTAN matching the property names. Because && short-circuits, an empty number
            // makes no call at all.
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                ApplicantsService objApplicantsService = new ApplicantsService();
                if (!string.IsNullOrEmpty(Applicants.ApplicantAadharCardNumber) && objApplicantsService.GetApplicantsCount(dbHandler, Applicants.ApplicantId, ApplicantAadharCardNumber: Applicants.ApplicantAadharCardNumber) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "ApplicantAadharCardNumber", Message = "Duplicate Aadhar Card Number" });
                if (!string.IsNullOrEmpty(Applicants.ApplicantPAN) && objApplicantsService.GetApplicantsCount(dbHandler, Applicants.ApplicantId, ApplicantPAN: Applicants.ApplicantPAN) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "ApplicantPAN", Message = "Duplicate PAN" });
                if (!string.IsNullOrEmpty(Applicants.ApplicantTAN) && objApplicantsService.GetApplicantsCount(dbHandler, Applicants.ApplicantId, ApplicantTAN: Applicants.ApplicantTAN) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "ApplicantTAN", Message = "Duplicate TAN" });
                if (!string.IsNullOrEmpty(Applicants.ApplicantTIN) && objApplicantsService.GetApplicantsCount(dbHandler, Applicants.ApplicantId, ApplicantTIN: Applicants.ApplicantTIN) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "ApplicantTIN", Message = "Duplicate TIN" });
                if (!string.IsNullOrEmpty(Applicants.ApplicantCST) && objApplicantsService.GetApplicantsCount(dbHandler, Applicants.ApplicantId, ApplicantCST: Applicants.ApplicantCST) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "ApplicantCST", Message = "Duplicate CST" });
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
