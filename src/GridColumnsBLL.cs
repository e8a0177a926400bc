/*
 * Loads the column definitions for one named grid. GridColumnsService queries through a new
 * dbHandler, and Helper.DataTableToList turns the resulting table into GridColumns objects.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace EDMSAPI
{
    public class GridColumnsBLL
    {
        public IEnumerable<GridColumns> GetGridColumns(string GridColumName)
        {
            try
            {
                GridColumnsService gridcolumnService = new GridColumnsService();
                // This empty table is replaced by the service result two lines below.
                DataTable dt = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dt = gridcolumnService.GetGridColumns(dbHandler, GridColumName);
                var res = Helper.DataTableToList<GridColumns>(dt);
                return res;
            }
            catch (Exception ex)
            {

                // Any failure is rethrown to the caller; nothing is handled here.
                throw ex;
            }

        }
    }
}
