namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Menus over HTTP: each action hands on to the MenuBLL method of the same name.
    /// </summary>
    [Authorize]
    public class MenuController : ApiController
    {
        public IEnumerable<Menus> GetAddToToolBarMenu(int ModuleId, int MenuId = 0)
        {
            return new MenuBLL().GetAddToToolBarMenu(ModuleId, MenuId);
        }

        public IEnumerable<Menus> GetAddToToolBarMenuBySubModule(int MenuId, int SubModuleId)
        {
            return new MenuBLL().GetAddToToolBarMenuBySubModule(MenuId, SubModuleId);
        }

        public IEnumerable<SubModule> GetSubModules(int id)
        {
            return new MenuBLL().GetSubModules(id);
        }
    }
}
