/*
 * Exposes three read-only queries for menus and sub-modules. Each one creates a MenuService and a
 * dbHandler, runs one service call, and converts the returned DataTable into typed objects with
 * Helper.DataTableToList.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace EDMSAPI
{
   public class MenuBLL
    {
        /// <summary>
        /// MenuId defaults to 0 when the caller omits it, and the value is passed to the service
        /// unchanged.
        /// </summary>
        public IEnumerable<Menus> GetAddToToolBarMenu(int ModuleId, int MenuId = 0)
        {
            try
            {
                MenuService menuService = new MenuService();
                DataTable dt = new DataTable();
                // Each method makes its own dbHandler, and none is kept on the class between
                // calls.
                dbHandler dbHandler = new dbHandler(false);
                dt = menuService.GetAddToToolBarMenu(dbHandler,ModuleId,MenuId);
                var res = Helper.DataTableToList<Menus>(dt);
                return res;
            }
            catch (Exception ex)
            {

                // Exceptions go back to the caller; the catch block adds no handling.
                throw ex;
            }

        }
        /// <summary>
        /// Unlike GetAddToToolBarMenu, this method takes no ModuleId and selects by MenuId and
        /// SubModuleId instead.
        /// </summary>
        public IEnumerable<Menus> GetAddToToolBarMenuBySubModule(int MenuId, int SubModuleId)
        {
            try
            {
                MenuService menuService = new MenuService();
                DataTable dt = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dt = menuService.GetAddToToolBarMenuBySubModule(dbHandler,  MenuId,  SubModuleId);
                var res = Helper.DataTableToList<Menus>(dt);
                return res;
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        /// <summary>
        /// Returns SubModule rows rather than Menus, for the given ModuleId.
        /// </summary>
        public IEnumerable<SubModule> GetSubModules(int ModuleId)
        {
            try
            {
                MenuService menuService = new MenuService();
                DataTable dt = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dt = menuService.GetSubModules(dbHandler, ModuleId);
                var res = Helper.DataTableToList<SubModule>(dt);
                return res;
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

    }
}
