/*
 * Looks up grid column settings in SystemGridColumns for a comma-separated list of field names.
 * SqlTextList turns that list into quoted SQL literals for an IN clause, and GetGridColumns runs
 * the query on the caller's dbHandler and returns the matching rows.
 */
using System;
using System.Web;

namespace EDMSAPI
{
    public class GridColumnsService
    {
        /// <summary>
        /// Splits on commas, trims each item, and removes one pair of surrounding quotes
        /// (collapsing '' back to ') so that already-quoted input is not quoted twice. It then
        /// escapes and quotes each item again. For example, Name, 'Code' becomes 'Name','Code', and
        /// 'It''s' becomes 'It''s'. An empty string gives the single item ''. A field name that
        /// contains a comma is split apart.
        /// </summary>
        private static string SqlTextList(string values)
        {
            if (values == null) return null;
            string[] items = values.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                items[i] = "'" + item.Replace("'", "''") + "'";
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// Returns one row for each SystemGridColumns entry whose FieldName appears in the list.
        /// Names with no entry return nothing, and the rows come back in server order rather than
        /// list order.
        /// </summary>
        public System.Data.DataTable GetGridColumns(dbHandler dbHandler, string GridColumName)
        {
            try
            {
                string strQry = "";

                strQry = "SELECT  ColId, FieldName, Caption, RegionalCaption, Width, Aligment, SummeryRequired, SummeryType, GroupRequired, GroupTotalRequired, CellMerge,DataType, Decimals FROM SystemGridColumns WHERE (FieldName IN  (" + SqlTextList(GridColumName) + ")) ";

                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }

}
