/*
 * Business-layer operations for receipt heads. Unlike the other layers here, Put and Post run no
 * validation: they call ReceiptHeadsService on a dbHandler built with true and commit, or roll
 * back and rethrow on an exception. Reads build a handler with false and map the service's
 * DataTable with Helper.DataTableToList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net;

namespace EDMSAPI
{
    public class ReceiptHeadsBLL
    {

        /// <summary>
        /// Writes straight through the service and assigns its return value to
        /// ReceiptHeads.ReceiptHeadId before committing.
        /// </summary>
        public List<EdmsValidation> PutReceiptHeads(ReceiptHeads ReceiptHeads)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                // Nothing is ever added to this list, so a normal return is always an empty list
                // and failures arrive only as exceptions.
                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ReceiptHeadsService objReceiptHeadsService = new ReceiptHeadsService();
                ReceiptHeads.ReceiptHeadId = objReceiptHeadsService.PutReceiptHeads(ReceiptHeads, dbHandler);

                dbHandler.Commit();
                return ListValidation;

            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }



        }

        /// <summary>
        /// Same as PutReceiptHeads without validation, and the service result is not copied back
        /// into the object. The returned list is always empty.
        /// </summary>
        public List<EdmsValidation> PostReceiptHeads(ReceiptHeads ReceiptHeads)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {

                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ReceiptHeadsService objReceiptHeadsService = new ReceiptHeadsService();
                objReceiptHeadsService.PostReceiptHeads(ReceiptHeads, dbHandler);
                dbHandler.Commit();
                return ListValidation;

            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }

        }

        /// <summary>
        /// OK is returned only after Commit, and errors roll back and propagate to the caller.
        /// </summary>
        public HttpResponseMessage DeleteReceiptHeads(int ReceiptHeadId)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                ReceiptHeadsService objReceiptHeadsService = new ReceiptHeadsService();
                objReceiptHeadsService.DeleteReceiptHeads(ReceiptHeadId, dbHandler);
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
        /// ReceiptHeadId, 0 by default, goes to the service unchanged, and each row maps to a
        /// ReceiptHeads object.
        /// </summary>
        public IEnumerable<ReceiptHeads> GetReceiptHeads(int ReceiptHeadId = 0)
        {
            try
            {

                ReceiptHeadsService objReceiptHeadsService = new ReceiptHeadsService();

                DataTable dtblReceiptHeads = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblReceiptHeads = objReceiptHeadsService.GetReceiptHeads(dbHandler, ReceiptHeadId);

                List<ReceiptHeads> lstReceiptHeads = Helper.DataTableToList<ReceiptHeads>(dtblReceiptHeads);

                return lstReceiptHeads;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Same as GetReceiptHeads, but maps the service's list query into ReceiptHeadsList.
        /// </summary>
        public IEnumerable<ReceiptHeadsList> GetReceiptHeadsList(int ReceiptHeadId = 0)
        {
            try
            {

                ReceiptHeadsService objReceiptHeadsService = new ReceiptHeadsService();

                DataTable dtblReceiptHeads = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblReceiptHeads = objReceiptHeadsService.GetReceiptHeadsList(dbHandler, ReceiptHeadId);

                List<ReceiptHeadsList> lstReceiptHeads = Helper.DataTableToList<ReceiptHeadsList>(dtblReceiptHeads);

                return lstReceiptHeads;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


    }
}
