/*
 * Business-layer operations for districts. Put and Post first check for duplicate names, then
 * write through DistrictsService, and finally commit or roll back one dbHandler. CheckValidation
 * is handed the same handler that the later write uses, so the duplicate counts and the write
 * share one handler. That handler is committed only when no validation message was produced. Reads
 * build a handler with false, get a DataTable from the service and map its rows with
 * Helper.DataTableToList. GetDistrictsRefByID asks TalukasService whether a taluka refers to a
 * district and turns the answer into a message string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Web;

namespace EDMSAPI
{
    public class DistrictsBLL
    {

        /// <summary>
        /// Returns the validation list, and an empty list means the write ran and was committed. On
        /// success the service's return value is assigned to Districts.DistrictId, so the caller's
        /// own object carries that id afterwards.
        /// </summary>
        public List<EdmsValidation> PutDistricts(Districts Districts)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(Districts, dbHandler);
                // Any message makes the method skip the service call, roll back and return the
                // messages. For example, a taken name and a taken short name give a Count of 2.
                if (ListValidation.Count == 0)
                {

                    DistrictsService objDistrictsService = new DistrictsService();
                    Districts.DistrictId = objDistrictsService.PutDistricts(Districts, dbHandler);

                    dbHandler.Commit();
                    return ListValidation;
                }
                else
                {
                    dbHandler.RollBack();
                    return ListValidation;
                }
            }
            catch (Exception ex)
            {
                // Every failure is rolled back before it is rethrown, including one raised inside
                // CheckValidation.
                dbHandler.RollBack();
                throw ex;
            }



        }

        /// <summary>
        /// Follows the same validate, write and commit path as PutDistricts, except the service
        /// result is not stored back into Districts.DistrictId.
        /// </summary>
        public List<EdmsValidation> PostDistricts(Districts Districts)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(Districts, dbHandler);
                if (ListValidation.Count == 0)
                {

                    DistrictsService objDistrictsService = new DistrictsService();
                    objDistrictsService.PostDistricts(Districts, dbHandler);

                    dbHandler.Commit();
                    return ListValidation;
                }
                else
                {
                    dbHandler.RollBack();
                    return ListValidation;
                }
            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }

        }

        /// <summary>
        /// No validation runs before the delete. Success always returns 200 OK, while any failure
        /// rolls back and reaches the caller as an exception rather than as an error status.
        /// </summary>
        public HttpResponseMessage DeleteDistricts(int DistrictId)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                DistrictsService objDistrictsService = new DistrictsService();
                objDistrictsService.DeleteDistricts(DistrictId, dbHandler);
                dbHandler.Commit();

                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }

        }

        /// <summary>
        /// The DistrictId, 0 by default, goes to the service as given. The DataTable the service
        /// returns replaces the empty one and is converted row by row into Districts objects.
        /// </summary>
        public IEnumerable<Districts> GetDistricts(int DistrictId = 0)
        {
            try
            {

                DistrictsService objDistrictsService = new DistrictsService();

                DataTable dtblDistricts = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblDistricts = objDistrictsService.GetDistricts(dbHandler, DistrictId);

                List<Districts> lstDistricts = Helper.DataTableToList<Districts>(dtblDistricts);

                return lstDistricts;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Same path as GetDistricts, but the rows are mapped into the DistrictsList shape.
        /// </summary>
        public IEnumerable<DistrictsList> GetDistrictsList(int DistrictId = 0)
        {
            try
            {

                DistrictsService objDistrictsService = new DistrictsService();

                DataTable dtblDistricts = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblDistricts=objDistrictsService.GetDistrictsList( dbHandler , DistrictId);


                List<DistrictsList> lstDistricts = Helper.DataTableToList<DistrictsList>(dtblDistricts);

                return lstDistricts;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns the count from DistrictsService unchanged, and the caller decides what a count
        /// above zero means.
        /// </summary>
        public long GetDuplicateDistrictNameCount(string DistrictName, int DistrictId)
        {
            try
            {

                dbHandler dbHandler = new dbHandler(false);
                DistrictsService objDistrictsService = new DistrictsService();
                return objDistrictsService.GetDuplicateDistrictNameCount(DistrictName, DistrictId);

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }


        public long GetDuplicateDistrictShortNameCount(string DistrictShortName, int DistrictId)
        {
            try
            {

                dbHandler dbHandler = new dbHandler(false);
                DistrictsService objDistrictsService = new DistrictsService();
                return objDistrictsService.GetDuplicateDistrictShortNameCount(DistrictShortName, DistrictId);

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Takes a taluka id, not a district id. Returns the fixed message when TalukasService
        /// reports a count above zero, and an empty string when the count is zero or less.
        /// </summary>
        public string GetDistrictsRefByID(int TalukaId)
        {


            dbHandler dbHandler = new dbHandler(false);
            try
            {

                TalukasService objTalukasService = new TalukasService();

                if (objTalukasService.GetDistrictsRefByID(TalukaId) > 0)
                {
                    return "Selected District Name used in Talukas";
                }

                else
                {
                    return "";
                }

            }


            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Runs two separate count queries. Each fills one name field, passes "" for the other and
        /// includes the district's own DistrictId. Each count above zero adds one message keyed by
        /// that field's name, so the list holds zero, one or two entries.
        /// </summary>
        public List<EdmsValidation> CheckValidation(Districts Districts, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                DistrictsService objDistrictsService = new DistrictsService();

                if (objDistrictsService.GetDistrictsCount(dbHandler, Districts.DistrictName, "" ,Districts.DistrictId ) > 0)
                {
                    lstEdmsValidation.Add(new EdmsValidation { Id = "DistrictName", Message = "Duplicate District Name" });
                }

                if (objDistrictsService.GetDistrictsCount(dbHandler, "", Districts.DistrictShortName,Districts.DistrictId ) > 0)
                {
                    lstEdmsValidation.Add(new EdmsValidation { Id = "DistrictShortName", Message = "Duplicate District Short Name" });
                }

                return lstEdmsValidation;

            }
            catch (Exception ex)
            {
                throw ex;
            }



        }


    }
}
