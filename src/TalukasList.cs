/*
 * Each property reads and writes its own private field with no checks, so a null name or a zero id
 * passes through unchanged.
 */
namespace  EDMSAPI
{

    /// <summary>
    /// Lightweight taluka projection holding id, name and short name.
    /// </summary>
    public class TalukasList
    {
        /// <summary>
        /// Backs TalukaId; a new instance reads as 0 until it is set.
        /// </summary>
        private int TalukaId1;
        private string strTalukaName;
        private string strTalukaShortName;
        public int TalukaId
        {
            get { return TalukaId1; }
            set { TalukaId1 = value; }
        }
        public string TalukaName
        {
            get { return strTalukaName; }
            set { strTalukaName = value; }
        }
        public string TalukaShortName
        {
            get { return strTalukaShortName; }
            set { strTalukaShortName = value; }
        }

    }
}
