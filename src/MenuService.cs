/*
 * Reads menu and sub-module definitions from SystemMenues and SystemSubModules on the caller's
 * dbHandler. Every filter is an integer that applies only when it is positive, so passing 0
 * removes that filter. The results are ordered by their sequence columns.
 */
using System;
using System.Web;


namespace EDMSAPI
{
    public class MenuService
    {

        /// <summary>
        /// Adds a ModuleId filter and a MenuId filter only when each is positive, so (0, 0) returns
        /// every menu. The rows are sorted by MenuSequence. WHERE 1=1 lets either filter start with
        /// "and".
        /// </summary>
        public System.Data.DataTable GetAddToToolBarMenu(dbHandler dbHandler, int ModuleId, int MenuId = 0)
        {
            try
            {
                string strQry = "";

                strQry = "SELECT MenuId,MenuName, ListFormName, AddToToolBar,MenuType ,ToolBarShotCutChar,ToolBarImageIndex ,DataEntryFormName ,Parameter,KayFieldName FROM SystemMenues WHERE 1=1 ";
                if (ModuleId > 0)
                {
                    strQry = strQry + " and ModuleId =" + ModuleId;
                }
                if (MenuId > 0)
                {
                    strQry = strQry + " and MenuId =" + MenuId;
                }

                strQry = strQry + " ORDER BY MenuSequence ";

              
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Like GetAddToToolBarMenu, but it filters by SubModuleId instead of ModuleId. It sorts by
        /// MenuType first and then by MenuSequence, so menus of the same type are grouped together.
        /// </summary>
        public System.Data.DataTable GetAddToToolBarMenuBySubModule(dbHandler dbHandler, int MenuId, int SubModuleId)
        {
            try
            {
                string strQry = "";

                strQry = "SELECT MenuId,MenuName, ListFormName, AddToToolBar,MenuType ,ToolBarShotCutChar,ToolBarImageIndex ,DataEntryFormName ,Parameter,KayFieldName FROM SystemMenues WHERE 1 = 1";
               
                if (MenuId > 0)
                {
                    strQry = strQry + " and MenuId =" + MenuId;
                }
                if (SubModuleId > 0)
                {
                    strQry = strQry + " and SubModuleId =" + SubModuleId;
                }

                strQry = strQry + " ORDER BY MenuType,MenuSequence ";


                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only one optional filter exists here, so the WHERE is written directly. A ModuleId of 0
        /// or less returns every sub-module, ordered by SubModuleSequence.
        /// </summary>
        public System.Data.DataTable GetSubModules(dbHandler dbHandler, int ModuleId)
        {
            try
            {
                string strQry = "";

                strQry = "SELECT SubModuleId, ModuleId, SubModuleName, SubModuleShortName, SubModuleSequence FROM SystemSubModules ";
                if (ModuleId > 0)
                {
                    strQry = strQry + " WHERE ModuleId =" + ModuleId;
                }
                   
                strQry = strQry + " ORDER BY SubModuleSequence ";


                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }

}
