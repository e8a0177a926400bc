/*
 * Slim state view holding only StateId, StateName and StateShortName, without the validation
 * attributes or the CrUserId, CrDateTime, UpUserId and UpDateTime fields of States.
 */
using System.Web;

namespace  EDMSAPI
{

    public class StatesList
    {
        private int StateId1;
        private string strStateName;
        private string strStateShortName;
        public int StateId
        {
            get { return StateId1; }
            set { StateId1 = value; }
        }
        public string StateName
		{
			get
			{
				return strStateName;
            }
			set
			{
                strStateName = value;
            }
		}
        public string StateShortName
		{
			get
			{
				return strStateShortName;
            }
			set
			{
                strStateShortName = value;
            }
		}

    }
}
