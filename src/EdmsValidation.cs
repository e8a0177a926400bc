namespace EDMSAPI
{
    /// <summary>
    /// One business-rule error: the field it concerns (Id) and the message for the user.
    /// </summary>
    public class EdmsValidation
    {
        private string strId;
        private string strMessage;

        public string Id
        {
            get { return strId; }
            set { strId = value; }
        }
        public string Message
        {
            get { return strMessage; }
            set { strMessage = value; }
        }
    }
}
