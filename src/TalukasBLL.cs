/*
 * Validates, writes and reads taluka records, and exposes duplicate-count and in-use lookups. Put
 * and Post run CheckValidation on their own dbHandler before writing through TalukasService. They
 * commit when the list is empty, or roll back when it is not or when an exception is thrown.
 * Delete commits and returns OK, and the Get methods convert service DataTables with
 * Helper.DataTableToList. GetTalukaRefByID consults VillageCityTownsService rather than
 * TalukasService.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.Net.Http;
    public  class TalukasBLL
    {
        
		public List<EdmsValidation> PutTalukas(Talukas Talukas)
        {
            // Created before the try block so that the catch and the rejection branch can both
            // roll it back.
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                // The checks run on the same handler as the write, so both end with the same
                // Commit or RollBack.
                lsterr = CheckValidation(Talukas, dbHandler);
                if (lsterr.Count == 0)
                {
                    TalukasService objTalukasService = new TalukasService();
                    // The service result is assigned to TalukaId on the caller's object, so the
                    // caller can read it afterwards.
                    Talukas.TalukaId = objTalukasService.PutTalukas(Talukas, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    // The list is non-empty, so nothing is written and the duplicate entries are
                    // returned to the caller.
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                // Failures in either step are rolled back and then rethrown to the caller.
                dbHandler.RollBack();
                throw err;
            }
        }
        /// <summary>
        /// Same steps as PutTalukas, without storing the service result on the Talukas object.
        /// </summary>
        public List<EdmsValidation> PostTalukas(Talukas Talukas)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(Talukas, dbHandler);
                if (lsterr.Count == 0)
                {
                    TalukasService objTalukasService = new TalukasService();
                    objTalukasService.PostTalukas(Talukas, dbHandler);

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
        public HttpResponseMessage DeleteTalukas(int TalukaId)  
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                TalukasService objTalukasService = new TalukasService();
                objTalukasService.DeleteTalukas(TalukaId, dbHandler);
                // An OK response exists only after a successful Commit; otherwise the rollback
                // runs and the exception propagates.
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }
                
        public IEnumerable<Talukas> GetTalukas(int TalukaId = 0)
        {
            try
            {
                var objTalukasService = new TalukasService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // TalukaId defaults to 0 and goes to the service as passed; the rows are mapped
                // into Talukas objects.
                table = objTalukasService.GetTalukas(dbHandler, TalukaId);
                var Talukaslst = Helper.DataTableToList<Talukas>(table);
                return Talukaslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }       
        public IEnumerable<TalukasList> GetTalukasList(int TalukaId = 0)
        {
            try
            {
                var objTalukasService = new TalukasService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // List variant: it calls the service's list query and maps the rows to
                // TalukasList.
                table = objTalukasService.GetTalukasList(dbHandler, TalukaId);
                var Talukaslst = Helper.DataTableToList<TalukasList>(table);
                return Talukaslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public long GetDuplicateTalukaNameCount(string TalukaName, int TalukaId)
        {
            try
            {
                dbHandler dbHandler = new dbHandler(false);
                TalukasService objTalukasService = new TalukasService();
                // The count is returned unchanged. CheckValidation does its own checks through
                // GetTalukasCount, not through this method.
                return objTalukasService.GetDuplicateTalukaNameCount(TalukaName, TalukaId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public long GetDuplicateTalukaShortNameCount(string TalukaShortName, int TalukaId)
        {
            try
            {
                dbHandler dbHandler = new dbHandler(false);
                TalukasService objTalukasService = new TalukasService();
                // Short-name counterpart of the name count, also returned without interpretation.
                return objTalukasService.GetDuplicateTalukaShortNameCount(TalukaShortName, TalukaId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public string GetTalukaRefByID(int TalukaId)
        {
            dbHandler dbHandler = new dbHandler(false);
            try
            {
                VillageCityTownsService objVillageCityTownsService = new VillageCityTownsService();
           
                // A count above zero returns the message, and zero returns an empty string. For
                // example, a count of 5 gives "Selected Taluka Name used in VillageCityTowns", and
                // a count of 0 gives "".
                if (objVillageCityTownsService.GetTalukaRefByID(TalukaId) > 0)
                {
                    return "Selected Taluka Name used in VillageCityTowns";
                }
                return "";
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public List<EdmsValidation> CheckValidation(Talukas Talukas, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                TalukasService objTalukasService = new TalukasService();
                // Two separate counts, each passing an empty string for the field not being
                // checked and the record's own TalukaId. If both fields match, the list holds two
                // entries, TalukaName first.
                if (objTalukasService.GetTalukasCount(dbHandler, Talukas.TalukaName, "",Talukas.TalukaId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "TalukaName", Message = "Duplicate Taluka Name" });
                if (objTalukasService.GetTalukasCount(dbHandler, "", Talukas.TalukaShortName, Talukas.TalukaId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "TalukaShortName", Message = "Duplicate Taluka Short Name" });
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
