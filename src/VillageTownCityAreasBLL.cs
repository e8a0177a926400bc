/*
 * Validates, writes and reads area records that belong to a village, city or town. Put and Post
 * validate on a dbHandler, then either write through VillageTownCityAreasService and commit, or
 * roll back and return the duplicates. Any exception causes a rollback and is rethrown. The
 * duplicate checks pass the parent VillCityTownId, and the list query filters by that parent id
 * rather than by AreaId. Reads map service DataTables with Helper.DataTableToList.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.Net.Http;
    public  class VillageTownCityAreasBLL
    {
        
		public List<EdmsValidation> PutVillageTownCityAreas(VillageTownCityAreas VillageTownCityAreas)
        {
            // Created outside the try block so the catch can roll back this same handler.
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                // The checks and the write share this handler, so one Commit or RollBack ends
                // both.
                lsterr = CheckValidation(VillageTownCityAreas, dbHandler);
                if (lsterr.Count == 0)
                {
                    VillageTownCityAreasService objVillageTownCityAreasService = new VillageTownCityAreasService();
                    // The service result is stored in AreaId on the caller's object.
                    VillageTownCityAreas.AreaId = objVillageTownCityAreasService.PutVillageTownCityAreas(VillageTownCityAreas, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    // Duplicates were reported. The service is skipped and the entries are
                    // returned to the caller.
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                // A failure anywhere in the block rolls back before the exception is rethrown.
                dbHandler.RollBack();
                throw err;
            }
        }
        /// <summary>
        /// Same steps as PutVillageTownCityAreas, except that AreaId is not updated from the
        /// service.
        /// </summary>
        public List<EdmsValidation> PostVillageTownCityAreas(VillageTownCityAreas VillageTownCityAreas)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(VillageTownCityAreas, dbHandler);
                if (lsterr.Count == 0)
                {
                    VillageTownCityAreasService objVillageTownCityAreasService = new VillageTownCityAreasService();
                    objVillageTownCityAreasService.PostVillageTownCityAreas(VillageTownCityAreas, dbHandler);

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
        public HttpResponseMessage DeleteVillageTownCityAreas(int AreaId)  
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                VillageTownCityAreasService objVillageTownCityAreasService = new VillageTownCityAreasService();
                objVillageTownCityAreasService.DeleteVillageTownCityAreas(AreaId, dbHandler);
                // OK is produced only after Commit; on failure the handler is rolled back and the
                // exception propagates.
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }
                
        public IEnumerable<VillageTownCityAreas> GetVillageTownCityAreas(int AreaId = 0)
        {
            try
            {
                var objVillageTownCityAreasService = new VillageTownCityAreasService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // AreaId defaults to 0 and is forwarded unchanged; the rows become
                // VillageTownCityAreas objects.
                table = objVillageTownCityAreasService.GetVillageTownCityAreas(dbHandler, AreaId);
                var VillageTownCityAreaslst = Helper.DataTableToList<VillageTownCityAreas>(table);
                return VillageTownCityAreaslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }       
        public IEnumerable<VillageTownCityAreasList> GetVillageTownCityAreasList(int VillCityTownId = 0)
        {
            try
            {
                var objVillageTownCityAreasService = new VillageTownCityAreasService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // The parameter is the parent VillCityTownId, not an AreaId, and its default of 0
                // is passed straight to the service.
                table = objVillageTownCityAreasService.GetVillageTownCityAreasList(dbHandler, VillCityTownId);
                var VillageTownCityAreaslst = Helper.DataTableToList<VillageTownCityAreasList>(table);
                return VillageTownCityAreaslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public List<EdmsValidation> CheckValidation(VillageTownCityAreas VillageTownCityAreas, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                VillageTownCityAreasService objVillageTownCityAreasService = new VillageTownCityAreasService();
                // Each count passes the parent VillCityTownId as well as the record's own AreaId.
                // For example, if the name matches but the short name does not, one entry with Id
                // "AreaName" is returned; if both match, two entries come back, name first.
                if (objVillageTownCityAreasService.GetVillageTownCityAreasCount(dbHandler, VillageTownCityAreas.AreaName, "",VillageTownCityAreas.VillCityTownId,VillageTownCityAreas.AreaId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "AreaName", Message = "Duplicate Area Name" });
                if (objVillageTownCityAreasService.GetVillageTownCityAreasCount(dbHandler, "", VillageTownCityAreas.AreaShortName, VillageTownCityAreas.VillCityTownId, VillageTownCityAreas.AreaId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "AreaShortName", Message = "Duplicate Area Short Name" });
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
