/*
 * Validates, writes and reads village, city and town records. Put and Post run CheckValidation on
 * a dbHandler, then either write through VillageCityTownsService and commit, or roll back and
 * return the duplicate entries. Any exception causes a rollback and is rethrown. The two Get
 * methods also forward a VillCityTownWithinCommandArea string to the service, then map the
 * returned DataTable with Helper.DataTableToList. Two count methods expose the service's duplicate
 * counts directly.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.Net.Http;
    public  class VillageCityTownsBLL
    {
        
		public List<EdmsValidation> PutVillageCityTowns(VillageCityTowns VillageCityTowns)
        {
            // Declared before the try block so that the rejection branch and the catch can both
            // call RollBack on it.
            dbHandler dbHandler = new dbHandler(false);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                // Validation is given this same handler, and the write below uses it too before
                // the single Commit or RollBack.
                lsterr = CheckValidation(VillageCityTowns, dbHandler);
                if (lsterr.Count == 0)
                {
                    VillageCityTownsService objVillageCityTownsService = new VillageCityTownsService();
                    // The id returned by the service is stored on the caller's object in
                    // VillCityTownId.
                    VillageCityTowns.VillCityTownId = objVillageCityTownsService.PutVillageCityTowns(VillageCityTowns, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    // Duplicates were found, so the service is not called and the list of entries
                    // is returned.
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                // Any failure rolls the handler back, then the exception is rethrown to the
                // caller.
                dbHandler.RollBack();
                throw err;
            }
        }
        /// <summary>
        /// Mirrors PutVillageCityTowns, except that the service result is not assigned back.
        /// </summary>
        public List<EdmsValidation> PostVillageCityTowns(VillageCityTowns VillageCityTowns)
        {
            dbHandler dbHandler = new dbHandler(false);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(VillageCityTowns, dbHandler);
                if (lsterr.Count == 0)
                {
                    VillageCityTownsService objVillageCityTownsService = new VillageCityTownsService();
                    objVillageCityTownsService.PostVillageCityTowns(VillageCityTowns, dbHandler);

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
        public HttpResponseMessage DeleteVillageCityTowns(int VillCityTownId)  
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                VillageCityTownsService objVillageCityTownsService = new VillageCityTownsService();
                objVillageCityTownsService.DeleteVillageCityTowns(VillCityTownId, dbHandler);
                // Commit precedes the OK response; if anything fails, the rollback runs and the
                // exception propagates instead.
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }
                
        public IEnumerable<VillageCityTowns> GetVillageCityTowns(int VillCityTownId = 0, string VillCityTownWithinCommandArea="")
        {
            try
            {
                var objVillageCityTownsService = new VillageCityTownsService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // Both filters are forwarded as given: VillCityTownId defaults to 0 and
                // VillCityTownWithinCommandArea to an empty string, and this layer does not
                // interpret either.
                table = objVillageCityTownsService.GetVillageCityTowns(dbHandler, VillCityTownId, VillCityTownWithinCommandArea);
                var VillageCityTownslst = Helper.DataTableToList<VillageCityTowns>(table);
                return VillageCityTownslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }       
        public IEnumerable<VillageCityTownsList> GetVillageCityTownsList(int VillCityTownId = 0, string VillCityTownWithinCommandArea="")
        {
            try
            {
                var objVillageCityTownsService = new VillageCityTownsService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // Same two arguments as GetVillageCityTowns, but it uses the list query and maps
                // the rows to VillageCityTownsList.
                table = objVillageCityTownsService.GetVillageCityTownsList(dbHandler, VillCityTownId, VillCityTownWithinCommandArea);
                var VillageCityTownslst = Helper.DataTableToList<VillageCityTownsList>(table);
                return VillageCityTownslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public long GetDuplicateVillCityTownNameCount(string VillCityTownName, int VillCityTownId)
        {
            try
            {
                dbHandler dbHandler = new dbHandler(false);
                VillageCityTownsService objVillageCityTownsService = new VillageCityTownsService();
                // Returns the service's count untouched. CheckValidation uses
                // GetVillageCityTownsCount instead of this method.
                return objVillageCityTownsService.GetDuplicateVillCityTownNameCount(VillCityTownName, VillCityTownId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public long GetDuplicateVillCityTownShortNameCount(string VillCityTownShortName, int VillCityTownId)
        {
            try
            {
                dbHandler dbHandler = new dbHandler(false);
                VillageCityTownsService objVillageCityTownsService = new VillageCityTownsService();
                // Short-name counterpart, with the count likewise returned without interpretation.
                return objVillageCityTownsService.GetDuplicateVillCityTownShortNameCount(VillCityTownShortName, VillCityTownId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public List<EdmsValidation> CheckValidation(VillageCityTowns VillageCityTowns, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                VillageCityTownsService objVillageCityTownsService = new VillageCityTownsService();
                // Name and short name are checked in separate calls, each passing an empty string
                // for the other field and the record's own VillCityTownId. The messages say "City
                // Town" while the entry Ids use the VillCityTown field names.
                if (objVillageCityTownsService.GetVillageCityTownsCount(dbHandler, VillageCityTowns.VillCityTownName, "",VillageCityTowns.VillCityTownId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "VillCityTownName", Message = "Duplicate City Town Name" });
                if (objVillageCityTownsService.GetVillageCityTownsCount(dbHandler, "", VillageCityTowns.VillCityTownShortName, VillageCityTowns.VillCityTownId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "VillCityTownShortName", Message = "Duplicate City Town Short Name" });
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
