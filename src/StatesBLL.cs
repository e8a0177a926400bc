/*
 * Validates, writes and reads state records, and answers two kinds of lookup query. Put, Post and
 * Delete each open a dbHandler, do their work through StatesService and then commit, or roll back
 * and return the validation list or rethrow. Put and Post first run CheckValidation on that
 * handler and skip the write if it reports duplicates. The read methods convert service DataTables
 * with Helper.DataTableToList. The duplicate-count methods return StatesService counts unchanged,
 * and GetStatesRefByID asks DistrictsService whether a state is in use there.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.Net.Http;
    public  class StatesBLL
    {
        
		public List<EdmsValidation> PutStates(States States)
        {
            // Created before the try block so that both the validation-failure path and the catch
            // can call RollBack on it.
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                // Validation shares this handler with the write, so the checks and the write are
                // closed by the same Commit or RollBack.
                lsterr = CheckValidation(States, dbHandler);
                if (lsterr.Count == 0)
                {
                    StatesService objStatesService = new StatesService();
                    // The service's return value is copied into StateId on the caller's object, so
                    // it is visible to the caller once the method returns.
                    States.StateId = objStatesService.PutStates(States, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    // Duplicates were reported, so nothing is written. The caller receives the
                    // same entries CheckValidation produced.
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                // Any exception from validation or the write rolls back the handler before it
                // propagates.
                dbHandler.RollBack();
                throw err;
            }
        }
        /// <summary>
        /// Same flow as PutStates, but the service result is not assigned back onto States.
        /// </summary>
        public List<EdmsValidation> PostStates(States States)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(States, dbHandler);
                if (lsterr.Count == 0)
                {
                    StatesService objStatesService = new StatesService();
                    objStatesService.PostStates(States, dbHandler);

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
        public HttpResponseMessage DeleteStates(int StateId)  
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                StatesService objStatesService = new StatesService();
                objStatesService.DeleteStates(StateId, dbHandler);
                // OK is built only after Commit; a failed delete never yields a non-OK response
                // here, but throws instead.
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }
                
        public IEnumerable<States> GetStates(int StateId = 0)
        {
            try
            {
                var objStatesService = new StatesService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // StateId defaults to 0 and reaches the service as given; the returned table is
                // mapped row by row into States.
                table = objStatesService.GetStates(dbHandler, StateId);
                var Stateslst = Helper.DataTableToList<States>(table);
                return Stateslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }       
        public IEnumerable<StatesList> GetStatesList(int StateId = 0)
        {
            try
            {
                var objStatesService = new StatesService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // Same pattern as GetStates, but the service call and the mapped type are the list
                // variants.
                table = objStatesService.GetStatesList(dbHandler, StateId);
                var Stateslst = Helper.DataTableToList<StatesList>(table);
                return Stateslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public long GetDuplicateStateNameCount(string StateName, int StateId)
        {
            try
            {
                dbHandler dbHandler = new dbHandler(false);
                StatesService objStatesService = new StatesService();
                // The raw count is returned, and the caller decides what a non-zero value means.
                // Note that CheckValidation uses GetStatesCount, a different service method, for
                // its own duplicate checks.
                return objStatesService.GetDuplicateStateNameCount(StateName, StateId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public long GetDuplicateStateShortNameCount(string StateShortName, int StateId)
        {
            try
            {
                dbHandler dbHandler = new dbHandler(false);
                StatesService objStatesService = new StatesService();
                // Short-name counterpart of GetDuplicateStateNameCount; the count is returned
                // unchanged.
                return objStatesService.GetDuplicateStateShortNameCount(StateShortName, StateId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public string GetStatesRefByID(int StateId)
        {
            dbHandler dbHandler = new dbHandler(false);
            try
            {
                DistrictsService objDistrictsService = new DistrictsService();
           
                // Any count above zero yields the message text, and zero yields an empty string.
                // For example, a count of 2 returns "Selected State Name used in Districts", while
                // a count of 0 returns "".
                if (objDistrictsService.GetStatesRefByID(StateId) > 0)
                {
                    return "Selected State Name used in Districts";
                }
                return "";
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public List<EdmsValidation> CheckValidation(States States, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                StatesService objStatesService = new StatesService();
                // Name and short name are checked by separate calls, each passing an empty string
                // for the other field and the record's own StateId. If both match, the list holds
                // two entries, name first.
                if (objStatesService.GetStatesCount(dbHandler, States.StateName, "",States.StateId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "StateName", Message = "Duplicate State Name" });
                if (objStatesService.GetStatesCount(dbHandler, "", States.StateShortName, States.StateId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "StateShortName", Message = "Duplicate State Short Name" });
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
