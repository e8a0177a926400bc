/*
 * Coordinates user writes, reads and login lookups between callers and UsersService. PutUser and
 * PostUser open a dbHandler built with true and run CheckValidation on it. They write and commit
 * only when no validation entry comes back, and otherwise roll back and return the entries.
 * DeleteUser commits and answers 200 OK, and every write path rolls back before rethrowing an
 * exception. GetUser, GetUserList and GetUserLogin use a handler built with false and map the
 * service's DataTable through Helper.DataTableToList.
 */
using EDMSAPI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net;


namespace EDMSAPI
{
    public class UsersBLL
    {


        /// <summary>
        /// The id returned by UsersService.PutUser is written back into User.UserId. An empty
        /// returned list means the write was committed.
        /// </summary>
        public List<EdmsValidation> PutUser(Users User)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                lstEdmsValidation = CheckValidation(User, dbHandler);
                if (lstEdmsValidation.Count ==0)
                {

                    UsersService UsersService = new UsersService();
                    User.UserId = UsersService.PutUser(User, dbHandler);
                    dbHandler.Commit();
                    return lstEdmsValidation;
                }
                else
                {
                    dbHandler.RollBack();
                    return lstEdmsValidation;
                }
            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }


        }
        /// <summary>
        /// Uses the same validation gate as PutUser, but User.UserId is not reassigned here.
        /// </summary>
        public List<EdmsValidation> PostUser(Users User)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                lstEdmsValidation = CheckValidation(User,dbHandler);
                if (lstEdmsValidation.Count == 0)
                {

                    UsersService UsersService = new UsersService();
                    UsersService.PostUser(User, dbHandler);
                    dbHandler.Commit();
                    return lstEdmsValidation;
                }
                else
                {
                    dbHandler.RollBack();
                    return lstEdmsValidation;
                }
            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }


        }
        /// <summary>
        /// Deletes with no validation step. Any failure rolls back and rethrows instead of
        /// returning an error status.
        /// </summary>
        public HttpResponseMessage DeleteUser(int UserId)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                UsersService UsersService = new UsersService();
                UsersService.DeleteUser(UserId, dbHandler);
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
        /// UserId defaults to 0 and is passed unchanged to UsersService.GetUser. Each row of the
        /// table becomes one Users.
        /// </summary>
        public IEnumerable<Users> GetUser(int UserId = 0)
        {
            try
            {
                UsersService UsersService = new UsersService();
                DataTable dt = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dt = UsersService.GetUser(dbHandler,UserId);
                List<Users> lstUser = Helper.DataTableToList<Users>(dt);
                return lstUser;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Same read path as GetUser, mapped into the UsersList shape.
        /// </summary>
        public IEnumerable<UsersList> GetUserList(int UserId = 0)
        {
            try
            {
                UsersService UsersService = new UsersService();
                DataTable dt = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dt = UsersService.GetUserList(dbHandler,UserId);
                List<UsersList> lstUser = Helper.DataTableToList<UsersList>(dt);
                return lstUser;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Passes both credentials to UsersService.GetUserLogin and returns one Users per row of
        /// the result. The caller judges the outcome from the list's contents; no exception is
        /// raised for an empty result.
        /// </summary>
        public IEnumerable<Users> GetUserLogin(string UserName,string Password)
        {
            try
            {
                UsersService UsersService = new UsersService();
                dbHandler dbHandler = new dbHandler(false);
                DataTable dt = new DataTable();
                dt = UsersService.GetUserLogin(dbHandler,UserName,Password);
                List<Users> lstUser = Helper.DataTableToList<Users>(dt);
                return lstUser;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Runs two separate count queries, one on UserName and one on LoginName, each with the
        /// user's own UserId and with the other name passed as an empty string. Both checks always
        /// run, so the list holds zero, one or two entries. For example, if both counts are above
        /// zero, the list holds a UserName entry followed by a LoginName entry.
        /// </summary>
        public List<EdmsValidation> CheckValidation(Users User, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                UsersService UsersService = new UsersService();
                    if( UsersService.GetUserCount(dbHandler,User.UserName,"",User.UserId) > 0)
                {

                    lstEdmsValidation.Add(new EdmsValidation { Id = "UserName", Message = "Duplicate User Name" });
                }
                    if (UsersService.GetUserCount(dbHandler, "",User.LoginName, User.UserId) > 0)
                    {

                        lstEdmsValidation.Add(new EdmsValidation { Id = "LoginName", Message = "Duplicate Login Name" });
                    }

                    return lstEdmsValidation;
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
