/*
 * Builds and runs SQL against the SystemUsers table to create, change, delete, read and count
 * users, and to look them up by name and password. Each method concatenates one query string and
 * sends it to a dbHandler, quoting text columns, including Password and UserStatus, through
 * SqlText and appending RoleId, SectionId and user ids as integers. The detailed read joins
 * SystemRoles and Sections and maps UserStatus codes to words. The login and password-count
 * queries match on UserName and Password. One count overload constructs dbHandler(false) itself,
 * and every catch block rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EDMSAPI
{
    public class UsersService
    {
        #region Service Part

        //DOUBLES SINGLE QUOTES SO TEXT CANNOT BREAK OUT OF THE SQL LITERAL
        private static string SqlText(object value)
        {
            // Null becomes an empty string and single quotes are doubled, so a password containing
            // ' is sent with '' inside the literal.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region Add Users
        //THIS FUNCTION IS USED TO PUT(INSERT) NEW USERS INFORMATIONS IN DATABASE
        public int PutUser(Users User, dbHandler dbHandler)
        {
            try
            {
                //INSERT RECORD IN DATABASE
                string strQuery = "";
                // Password and UserStatus are written as given, quoted like the other text
                // columns; RoleId and SectionId are unquoted integers, and CrDateTime is
                // GetDate().
                strQuery = "INSERT INTO SystemUsers (UserName, LoginName, Password, UserEmailId, UserMobileNo, RoleId, SectionId, UserStatus, CrUserId, CrDateTime) VALUES ('" + SqlText(User.UserName) + "','" + SqlText(User.LoginName) + "','" + SqlText(User.Password) + "','" + SqlText(User.UserEmailId) + "','" + SqlText(User.UserMobileNo) + "'," + User.RoleId + "," + User.SectionId + ",'" + SqlText(User.UserStatus) + "'," + User.CrUserId + ",GetDate())";
                //TO GET IDENTITY ID
                strQuery += "SELECT @@IDENTITY";

                // INSERT and SELECT @@IDENTITY run as one batch; the int ExecuteNonQuery returns
                // is stored on User.UserId and returned.
                User.UserId = dbHandler.ExecuteNonQuery(strQuery);

                return User.UserId;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Update Users
        //THIS FUNCTION IS USED TO POST(UPDATE) EXISTING USERS INFORMATIONS IN DATABASE
        public void PostUser(Users User, dbHandler dbHandler)
        {
            try
            {
                //UPDATE RECORD IN DATABASE
                string strQuery = "";
                // Overwrites every editable column, Password included, so the object must carry
                // the full current values; a null property becomes an empty string.
                strQuery = "UPDATE SystemUsers SET UserName = '" + SqlText(User.UserName) + "',LoginName = '" + SqlText(User.LoginName) + "',Password = '" + SqlText(User.Password) + "',UserEmailId = '" + SqlText(User.UserEmailId) + "',UserMobileNo = '" + SqlText(User.UserMobileNo) + "',RoleId = " + User.RoleId + ",SectionId = " + User.SectionId + ",UserStatus = '" + SqlText(User.UserStatus) + "',UpUserId = " + User.UpUserId + ",UpDateTime = GetDate()WHERE UserId =" + User.UserId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Delete Users
        //THIS FUNCTION IS USED TO DELETE EXISTING USERS INFORMATIONS IN DATABASE
        public void DeleteUser(int UserId, dbHandler dbHandler)
        {
            try
            {
                //DELETE RECORD IN DATABASE
                string strQuery = "";
                // Deletes the row with this UserId without checking how many rows were removed.
                strQuery = "DELETE FROM SystemUsers WHERE UserId =" + UserId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get User
        //THIS FUNCTION IS USED TO GET ALL USERS INFORMATIONS IN DATABASE
        public DataTable GetUser(dbHandler dbHandler, int UserId = 0)
        {
            try
            {

                // The query maps UserStatus 'A' to Activate, 'D' to Deactivate and anything else,
                // NULL included, to Removed in UserStatusDesc; the two INNER JOINs drop users
                // whose RoleId or SectionId has no match.
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT SystemUsers.UserId, SystemUsers.UserName, SystemUsers.LoginName, SystemUsers.Password, SystemUsers.UserEmailId, SystemUsers.UserMobileNo, SystemUsers.RoleId, SystemUsers.SectionId, SystemUsers.UserStatus, CASE WHEN SystemUsers.UserStatus='A' THEN 'Activate' WHEN SystemUsers.UserStatus='D' THEN 'Deactivate' ELSE 'Removed' END AS UserStatusDesc ,SystemUsers.CrUserId, SystemUsers.CrDateTime, SystemUsers.UpUserId, SystemUsers.UpDateTime, SystemRoles.RoleName, Sections.SectionName FROM  SystemUsers INNER JOIN SystemRoles ON SystemUsers.RoleId = SystemRoles.RoleId INNER JOIN Sections ON SystemUsers.SectionId = Sections.SectionId ";
                // UserId 0 returns all joined users; any other id filters on SystemUsers.UserId.
                if (UserId != 0)
                {
                    strQuery += " WHERE SystemUsers.UserId =" + UserId;
                }
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get User List
        /// <summary>
        /// Returns id, UserName and LoginName for every user, with no joins, sorted by UserName.
        /// </summary>
        public DataTable GetUserList(dbHandler dbHandler, int UserId = 0)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT SystemUsers.UserId, SystemUsers.UserName, SystemUsers.LoginName FROM  SystemUsers  ";
                if (UserId != 0)
                {
                    strQuery += " WHERE SystemUsers.UserId =" + UserId;
                }
                strQuery += " Order By SystemUsers.UserName ";
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get User Count
        //FUNCTION RETURNS NUMBER OF ROWS EXISTS IN DATABASE
        public int GetUserCount(string UserName = "", string LoginName = "", int UserId = 0)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                // Each non-empty name adds an AND equality test after WHERE 1=1, and a nonzero
                // UserId excludes that row, so ("", "abc", 12) counts users other than id 12 whose
                // login is abc.
                strQuery = "SELECT COUNT(*) FROM SystemUsers WHERE 1=1 ";
                if (UserName != "")
                {
                    strQuery += "AND UserName ='" + SqlText(UserName) + "'";
                }
                if (LoginName != "")
                {
                    strQuery += "AND LoginName ='" + SqlText(LoginName) + "'";
                }
                if (UserId != 0)
                {
                    strQuery += "AND UserId <> " + UserId;
                }
                // Constructs its own dbHandler(false) rather than using the caller's.
                dbHandler dbHandler = new dbHandler(false);
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Same filters and count, run on the caller's handler.
        /// </summary>
        public int GetUserCount(dbHandler dbHandler, string UserName = "", string LoginName = "", int UserId = 0)
        {

            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM SystemUsers WHERE 1=1 ";
                if (UserName != "")
                {
                    strQuery += "AND UserName ='" + SqlText(UserName) + "'";
                }
                if (LoginName != "")
                {
                    strQuery += "AND LoginName ='" + SqlText(LoginName) + "'";
                }
                if (UserId != 0)
                {
                    strQuery += "AND UserId <> " + UserId;
                }


                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region User And Password Verification
        /// <summary>
        /// Matches the UserName column, not LoginName, together with Password; the result holds
        /// zero rows when either value differs, or several rows if names repeat, and it includes
        /// the Password column.
        /// </summary>
        public DataTable GetUserLogin(dbHandler dbHandler, string UserName, string Password)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT UserId, UserName, LoginName, Password, UserEmailId, UserMobileNo, RoleId, SectionId, UserStatus, CrUserId, CrDateTime, UpUserId, UpDateTime FROM SystemUsers WHERE UserName ='" + SqlText(UserName) +"' AND Password ='"+SqlText(Password)+"'";
                
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion



        #region Get User Count By Password
        /// <summary>
        /// Counts rows matching both UserName and OldPassword; 0 means the pair does not match, and
        /// Convert.ToInt32 turns the scalar into the int result.
        /// </summary>
        public int GetUserCountByPassword(dbHandler dbHandler, string UserName, string OldPassword)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT isnull(Count(*),0) FROM SystemUsers WHERE UserName ='" + SqlText(UserName) + "' AND Password ='" + SqlText(OldPassword) + "'";

                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion
        #endregion
    }
}
