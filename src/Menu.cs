/*
 * Defines two row types for menu data, Menus and SubModule. Each is a set of properties over
 * private backing fields, and MenuBLL fills them from query results.
 */
using System;

namespace EDMSAPI
{
    public class Menus
    {
        private Int32 _MenuId;
        private string _MenuName;
        /// <summary>
        /// AddToToolBar, MenuType and ToolBarShotCutChar are single chars, and an unset char reads
        /// as '\0'.
        /// </summary>
        private char _AddToToolBar;
        private string _ListFormName;
        private string _DataEntryFormName;
        private char _MenuType;
        private char _ToolBarShotCutChar;
        private Int32 _ToolBarImageIndex;
        /// <summary>
        /// Parameter holds free text; nothing in this class parses or checks it.
        /// </summary>
        private string _Parameter;
        private string _KayFieldName;

        /// <summary>
        /// The properties are declared in a different order from the fields; code that reads or
        /// sets them goes by name, so the order does not matter.
        /// </summary>
        public Int32 MenuId
        {
            get { return _MenuId; }
            set { _MenuId = value; }
        }
        public string MenuName
        {
            get { return _MenuName; }
            set { _MenuName = value; }
        }
        public string ListFormName
        {
            get { return _ListFormName; }
            set { _ListFormName = value; }
        }
        public string DataEntryFormName
        {
            get { return _DataEntryFormName; }
            set { _DataEntryFormName = value; }
        }
        public char AddToToolBar
        {
            get { return _AddToToolBar; }
            set { _AddToToolBar = value; }
        }
        public char MenuType
        {
            get { return _MenuType; }
            set { _MenuType = value; }
        }
        public char ToolBarShotCutChar
        {
            get { return _ToolBarShotCutChar; }
            set { _ToolBarShotCutChar = value; }
        }
        public Int32 ToolBarImageIndex
        {
            get { return _ToolBarImageIndex; }
            set { _ToolBarImageIndex = value; }
        }
        public string Parameter
        {
            get { return _Parameter; }
            set { _Parameter = value; }
        }
        public string KayFieldName
        {
            get { return _KayFieldName; }
            set { _KayFieldName = value; }
        }

    }
    /// <summary>
    /// SubModule carries a ModuleId as well as its own id, linking each sub-module to a module.
    /// MenuBLL.GetSubModules requests these rows for one ModuleId.
    /// </summary>
    public class SubModule
    {
        private Int32 _SubModuleId;
        private Int32 _ModuleId;
        private string _SubModuleName;
        private string _SubModuleShortName;
        /// <summary>
        /// SubModuleSequence is a plain integer; no sorting is applied in this class.
        /// </summary>
        private Int32 _SubModuleSequence;

        /// <summary>
        /// As in Menus, each accessor only reads or writes its field, without checks.
        /// </summary>
        public Int32 SubModuleId
        {
            get { return _SubModuleId; }
            set { _SubModuleId = value; }
        }
        public Int32 ModuleId
        {
            get { return _ModuleId; }
            set { _ModuleId = value; }
        }
        public string SubModuleName
        {
            get { return _SubModuleName; }
            set { _SubModuleName = value; }
        }
        public string SubModuleShortName
        {
            get { return _SubModuleShortName; }
            set { _SubModuleShortName = value; }
        }
        public Int32 SubModuleSequence
        {
            get { return _SubModuleSequence; }
            set { _SubModuleSequence = value; }
        }
    }
}
