/*
 * Carries only a subdivision's id, name and short name, as plain properties with no validation
 * attributes, so any value, including null, is accepted.
 */
using System.Web;

namespace EDMSAPI
{
    public class SubDivisionsList
    {
        private int SubDivisionIdval;
        private string SubDivisionNameval;
        private string SubDivisionShortNameval;

        public int SubDivisionId { get { return SubDivisionIdval; } set { SubDivisionIdval = value; } }
        public string SubDivisionName { get { return SubDivisionNameval; } set { SubDivisionNameval = value; } }
        public string SubDivisionShortName { get { return SubDivisionShortNameval; } set { SubDivisionShortNameval = value; } }
    }
}
