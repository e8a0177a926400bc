/*
 * Reads and writes the Sections table, whose rows hold names, a SectionType code and a
 * SubDivisionId. Writes escape text through SqlText and run on a dbHandler. GetSections joins
 * SubDivisions and turns the type code into a label, GetSectionsList can filter by one or two type
 * codes, and the Count overloads count rows matching a name or short name other than a given id.
 * An id of 0 or an empty string means no filter, and exceptions are passed back to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace EDMSAPI
{
    public class SectionsService
    {

         /// <summary>
         /// Doubles apostrophes for quoted literals; Convert.ToString turns null into an empty
         /// string, so a null name is written as ''.
         /// </summary>
         private static string SqlText(object value)
         {
             return Convert.ToString(value).Replace("'", "''");
         }

         public int PutSections(Sections Sections, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 // SectionType is quoted as text while SubDivisionId and CrUserId are inlined as
                 // numbers. The batch ends with SELECT @@IDENTITY, and the
                 // dbHandler.ExecuteNonQuery result becomes SectionId.
                 sqlQuery = "INSERT INTO Sections (SectionName, SectionRegionalName, SectionShortName, SectionType , SubDivisionId, CrUserId, CrDateTime) VALUES ('" + SqlText(Sections.SectionName) + "','" + SqlText(Sections.SectionRegionalName) + "','" + SqlText(Sections.SectionShortName) + "','" + SqlText(Sections.SectionType) + "'," + Sections.SubDivisionId + "," + Sections.CrUserId + ",GetDate())";
                
                 sqlQuery = sqlQuery + "SELECT @@IDENTITY";
                 Sections.SectionId = dbHandler.ExecuteNonQuery(sqlQuery);
                 return Sections.SectionId;
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public void PostSections(Sections Sections, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 // Updates the names, type, sub-division and update audit fields of the matching
                 // SectionId; the creation fields keep their inserted values.
                 sqlQuery = "UPDATE Sections SET SectionName = '" + SqlText(Sections.SectionName) + "',SectionRegionalName = '" + SqlText(Sections.SectionRegionalName) + "',SectionShortName = '" + SqlText(Sections.SectionShortName) + "',SectionType = '" + SqlText(Sections.SectionType) + "',SubDivisionId = " + Sections.SubDivisionId + ",UpUserId = " + Sections.UpUserId + ",UpDateTime = GetDate()" +
            "WHERE SectionId =" + Sections.SectionId;
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public void DeleteSections(int SectionId, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "DELETE FROM Sections WHERE SectionId =" + SectionId + "";
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public DataTable GetSections(dbHandler dbHandler, int SectionId = 0)
         {
             try
             {
                 string sqlQuery = "";

                 // The CASE maps 'S' to Section and 'D' to Department, and any other value,
                 // including NULL, reads as Unit. The INNER JOIN leaves out sections whose
                 // SubDivisionId has no SubDivisions row.
                 sqlQuery = "SELECT Sections.SectionId, Sections.SectionName, Sections.SectionRegionalName, Sections.SectionShortName,Sections.SectionType, CASE WHEN Sections.SectionType='S' THEN 'Section' WHEN Sections.SectionType='D' THEN 'Department' ELSE 'Unit' END AS SectionTypeDisc , Sections.SubDivisionId, Sections.CrUserId, Sections.CrDateTime, Sections.UpUserId, Sections.UpDateTime, SubDivisions.SubDivisionName " +
            "FROM Sections INNER JOIN SubDivisions ON Sections.SubDivisionId = SubDivisions.SubDivisionId ";
                 if (SectionId != 0)
                 {
                     sqlQuery = sqlQuery + " WHERE Sections.SectionId =" + SectionId + "";
                 }


                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public DataTable GetSectionsList(dbHandler dbHandler, string SectionType = "", int SectionId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 sqlQuery = "SELECT SectionId, SectionName, SectionShortName FROM Sections where 1 = 1 ";
                 if (SectionId != 0)
                 {
                     sqlQuery = sqlQuery + " AND SectionId =" + SectionId + "";
                 }
                 // An empty or null SectionType skips the type filter entirely.
                 if (SectionType != "")
                 {
                     if (SectionType != null)
                     {
                         // A single character becomes an equality test, so "D" adds SectionType
                         // ='D'.
                         if (SectionType.Length == 1)
                         {
                             sqlQuery = sqlQuery + " AND Sections.SectionType ='" + SqlText(SectionType) + "'";
                         }
                         else
                         {
                             // Longer values are split on commas and only the first two parts are
                             // used: "S,D" gives IN('S','D') and "S,D,U" ignores U. A value with
                             // no comma, such as "SD", yields one part, so x[1] throws
                             // IndexOutOfRangeException, which is rethrown. Spaces are kept, so
                             // "S, D" compares against ' D'.
                             var x = SectionType.Split(',');

                             sqlQuery = sqlQuery + " AND Sections.SectionType IN('" + SqlText(x[0]) + "','" + SqlText(x[1]) + "') ";
                         }
                     }
                 }
                 sqlQuery = sqlQuery + " Order By SectionName ";

                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         /// <summary>
         /// The name and short-name filters are ANDed, so passing both counts only rows matching
         /// both, and the given id is excluded. This overload builds its own dbHandler with false.
         /// </summary>
         public int GetSectionsCount(string SectionName = "", string SectionShortName = "", int SectionId=0)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "SELECT COUNT(*) FROM Sections WHERE 1=1 ";
                 if (SectionName != "")
                 {
                     sqlQuery = sqlQuery + "AND SectionName ='" + SqlText(SectionName) + "'";
                 }
                 if (SectionShortName != "")
                 {
                     sqlQuery = sqlQuery + "AND SectionShortName ='" + SqlText(SectionShortName) + "'";
                 }
                 if (SectionId != 0)
                 {
                     sqlQuery = sqlQuery + "AND SectionId <> " + SectionId + "";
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
         /// Runs the same count on the caller's dbHandler; with all defaults it counts every
         /// section.
         /// </summary>
         public int GetSectionsCount(dbHandler dbHandler, string SectionName = "", string SectionShortName = "", int SectionId = 0)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "SELECT COUNT(*) FROM Sections WHERE 1=1 ";
                 if (SectionName != "")
                 {
                     sqlQuery = sqlQuery + "AND SectionName ='" + SqlText(SectionName) + "'";
                 }
                 if (SectionShortName != "")
                 {
                     sqlQuery = sqlQuery + "AND SectionshortName ='" + SqlText(SectionShortName) + "'";
                 }
                 if (SectionId != 0)
                 {
                     sqlQuery = sqlQuery + "AND SectionId <> " + SectionId + "";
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
