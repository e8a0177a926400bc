/*
 * Validates, writes and reads title-prefix records. Put and Post validate on their own dbHandler,
 * then either write through TitlePrefixesService and commit, or roll back and return the duplicate
 * entries. Any exception causes a rollback and is rethrown. Unlike the other master tables here,
 * validation checks only the name, so the returned list holds at most one entry. The Get methods
 * map service DataTables through Helper.DataTableToList.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.Net.Http;
    public  class TitlePrefixesBLL
    {
        
		public List<EdmsValidation> PutTitlePrefixes(TitlePrefixes TitlePrefixes)
        {
            // Declared outside the try block so the catch can still call RollBack on it.
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                // Validation runs on this same handler, so its lookup and the write are ended
                // together by Commit or RollBack.
                lsterr = CheckValidation(TitlePrefixes, dbHandler);
                if (lsterr.Count == 0)
                {
                    TitlePrefixesService objTitlePrefixesService = new TitlePrefixesService();
                    // The service's return value is placed in TitlePrefixId on the caller's
                    // object.
                    TitlePrefixes.TitlePrefixId = objTitlePrefixesService.PutTitlePrefixes(TitlePrefixes, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    // A duplicate name was found. Nothing is written, and the single entry is
                    // returned.
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                // Rolls back and rethrows, so the caller sees the exception instead of a list.
                dbHandler.RollBack();
                throw err;
            }
        }
        /// <summary>
        /// Same flow as PutTitlePrefixes, without writing the service result back onto the object.
        /// </summary>
        public List<EdmsValidation> PostTitlePrefixes(TitlePrefixes TitlePrefixes)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(TitlePrefixes, dbHandler);
                if (lsterr.Count == 0)
                {
                    TitlePrefixesService objTitlePrefixesService = new TitlePrefixesService();
                    objTitlePrefixesService.PostTitlePrefixes(TitlePrefixes, dbHandler);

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
        public HttpResponseMessage DeleteTitlePrefixes(int TitlePrefixId)  
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                TitlePrefixesService objTitlePrefixesService = new TitlePrefixesService();
                objTitlePrefixesService.DeleteTitlePrefixes(TitlePrefixId, dbHandler);
                // OK is returned only once Commit has completed; a failure rolls back and throws
                // rather than returning a status.
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }
                
        public IEnumerable<TitlePrefixes> GetTitlePrefixes(int TitlePrefixId = 0)
        {
            try
            {
                var objTitlePrefixesService = new TitlePrefixesService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // TitlePrefixId defaults to 0 and is passed through unchanged; the rows become
                // TitlePrefixes objects.
                table = objTitlePrefixesService.GetTitlePrefixes(dbHandler, TitlePrefixId);
                var TitlePrefixeslst = Helper.DataTableToList<TitlePrefixes>(table);
                return TitlePrefixeslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }       
        public IEnumerable<TitlePrefixesList> GetTitlePrefixesList(int TitlePrefixId = 0)
        {
            try
            {
                var objTitlePrefixesService = new TitlePrefixesService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // Uses the list query and maps the rows to TitlePrefixesList.
                table = objTitlePrefixesService.GetTitlePrefixesList(dbHandler, TitlePrefixId);
                var TitlePrefixeslst = Helper.DataTableToList<TitlePrefixesList>(table);
                return TitlePrefixeslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public long GetDuplicateTitlePrefixNameCount(string TitlePrefixName, int TitlePrefixId)
        {
            try
            {
                dbHandler dbHandler = new dbHandler(false);
                TitlePrefixesService objTitlePrefixesService = new TitlePrefixesService();
                // Returns the service count as is. There is no short-name counterpart, which
                // matches the single check in CheckValidation.
                return objTitlePrefixesService.GetDuplicateTitlePrefixNameCount(TitlePrefixName, TitlePrefixId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        public List<EdmsValidation> CheckValidation(TitlePrefixes TitlePrefixes, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                TitlePrefixesService objTitlePrefixesService = new TitlePrefixesService();
                // GetTitlePrefixesCount takes only the name and the record's own id, with no
                // short-name argument. A count above zero, for example 1, adds the one possible
                // entry, Id "TitlePrefixName".
                if (objTitlePrefixesService.GetTitlePrefixesCount(dbHandler, TitlePrefixes.TitlePrefixName,TitlePrefixes.TitlePrefixId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "TitlePrefixName", Message = "Duplicate Title Prefix Name" });
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
