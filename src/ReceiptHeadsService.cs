/*
 * Reads and writes the ReceiptHeads table by building T-SQL strings and handing them to a
 * dbHandler, which runs them and returns a value or a DataTable. Text values pass through SqlText
 * before they go inside quoted literals, while numbers are concatenated directly. Insert and
 * update record the creating or updating user id and the server time via GetDate(). In the read
 * and count methods an id of 0 means no id filter, and every method passes any exception back to
 * its caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace EDMSAPI
{
    public class ReceiptHeadsService
    {

         /// <summary>
         /// Converts any value to a string that can sit inside single quotes by doubling each
         /// apostrophe, so it's becomes it''s; a null object yields an empty string through
         /// Convert.ToString.
         /// </summary>
         private static string SqlText(object value)
         {
             return Convert.ToString(value).Replace("'", "''");
         }

         public int PutReceiptHeads(ReceiptHeads ReceiptHeads, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "INSERT INTO ReceiptHeads (ReceiptHeadDesc, CrUserId, CrDateTime) VALUES ('" + SqlText(ReceiptHeads.ReceiptHeadDesc) + "'," + ReceiptHeads.CrUserId + ",GetDate())";

                 sqlQuery = sqlQuery + "SELECT @@IDENTITY";
                 ReceiptHeads.ReceiptHeadId = dbHandler.ExecuteNonQuery(sqlQuery);
                 return ReceiptHeads.ReceiptHeadId;
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public void PostReceiptHeads(ReceiptHeads ReceiptHeads, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 // Overwrites the description and the update audit columns of the row with the
                 // matching id, leaving CrUserId and CrDateTime as inserted; an id that does not
                 // exist changes no row.
                 sqlQuery = "UPDATE ReceiptHeads SET ReceiptHeadDesc = '" + SqlText(ReceiptHeads.ReceiptHeadDesc) + "',UpUserId = " + ReceiptHeads.UpUserId + ",UpDateTime = GetDate()" +
            "WHERE ReceiptHeadId =" + ReceiptHeads.ReceiptHeadId;
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public void DeleteReceiptHeads(int ReceiptHeadId, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "DELETE FROM  ReceiptHeads WHERE ReceiptHeadId =" + ReceiptHeadId + "";
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public DataTable GetReceiptHeads(dbHandler dbHandler, int ReceiptHeadId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 sqlQuery = "SELECT ReceiptHeadId, ReceiptHeadDesc, CrUserId, CrDateTime, UpUserId, UpDateTime " +
            "FROM ReceiptHeads ";
                 // With the default 0 the WHERE clause is left off and every row is returned; any
                 // other value, even a negative one, becomes an equality filter.
                 if (ReceiptHeadId != 0)
                 {
                     sqlQuery = sqlQuery + " WHERE ReceiptHeadId =" + ReceiptHeadId + "";
                 }


                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public DataTable GetReceiptHeadsList(dbHandler dbHandler, int ReceiptHeadId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 // ROW_NUMBER is evaluated after the WHERE filter, so SrNo runs 1..n in id order
                 // over the returned rows only; filtering to id 9 gives a single row with SrNo 1.
                 // ReceiptHeadAmount is a constant 0.00 column and is not read from the table.
                 sqlQuery = "SELECT ROW_NUMBER() over(order by ReceiptHeadId) as SrNo,ReceiptHeadId, ReceiptHeadDesc ,0.00 As ReceiptHeadAmount FROM ReceiptHeads ";
                 if (ReceiptHeadId != 0)
                 {
                     sqlQuery = sqlQuery + " WHERE ReceiptHeadId =" + ReceiptHeadId + "";
                 }
                 sqlQuery = sqlQuery + " Order By SrNo ";

                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         /// <summary>
         /// Counts rows whose description equals ReceiptHeadDesc and whose id differs from
         /// ReceiptHeadId, so ("Rent", 5) counts rows named Rent other than row 5. This overload
         /// builds its own dbHandler with false instead of taking one from the caller.
         /// </summary>
         public int GetReceiptHeadsCount(string ReceiptHeadDesc="", int ReceiptHeadId=0)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "SELECT COUNT(*) FROM ReceiptHeads WHERE 1=1 ";
                 if (ReceiptHeadDesc != "")
                 {
                     sqlQuery = sqlQuery + "AND ReceiptHeadDesc ='" + SqlText(ReceiptHeadDesc) + "'";
                 }
                 if (ReceiptHeadId != 0)
                 {
                     sqlQuery = sqlQuery + "AND ReceiptHeadId <> " + ReceiptHeadId + "";
                 }

                 dbHandler dbHandler = new dbHandler(false);
                 return Convert.ToInt32(dbHandler.ExecuteScalar(sqlQuery));
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         /// <summary>
         /// Same query as the overload above, run on the caller's dbHandler; with both defaults it
         /// is a plain COUNT(*) over the whole table.
         /// </summary>
         public int GetReceiptHeadsCount(dbHandler dbHandler, string ReceiptHeadDesc = "", int ReceiptHeadId = 0)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "SELECT COUNT(*) FROM ReceiptHeads WHERE 1=1 ";
                 if (ReceiptHeadDesc != "")
                 {
                     sqlQuery = sqlQuery + "AND ReceiptHeadDesc ='" + SqlText(ReceiptHeadDesc) + "'";
                 }
                 if (ReceiptHeadId != 0)
                 {
                     sqlQuery = sqlQuery + "AND ReceiptHeadId <> " + ReceiptHeadId + "";
                 }

                 return Convert.ToInt32(dbHandler.ExecuteScalar(sqlQuery));
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }
    }
}
