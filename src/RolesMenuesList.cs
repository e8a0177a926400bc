/*
 * Declares an empty class with no members.
 */
using System.Web;

namespace  EDMSAPI
{

    public class RolesMenuesList
    {

    }
}
