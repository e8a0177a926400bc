/*
 * Carries only a title prefix's id and name, as plain properties with no validation attributes.
 */
using System.Web;

namespace EDMSAPI
{
    public class TitlePrefixesList
    {
        private int TitlePrefixIdval;
        private string TitlePrefixNameval;

        public int TitlePrefixId { get { return TitlePrefixIdval; } set { TitlePrefixIdval = value; } }
        public string TitlePrefixName { get { return TitlePrefixNameval; } set { TitlePrefixNameval = value; } }
    }
}
