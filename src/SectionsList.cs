/*
 * Slim section view with SectionId, SectionName, SectionShortName and the char SectionType, and no
 * validation attributes.
 */
using System.Web;

namespace  EDMSAPI
{

    public class SectionsList
    {
        private int SectionId1;
        private string strSectionName;
        private string strSectionShortName;
        private char SectionType1;
        public int SectionId
        {
            get { return SectionId1; }
            set { SectionId1 = value; }
        }
        public string SectionName
		{
			get
			{
				return strSectionName;
            }
			set
			{
                strSectionName = value;
            }
		}
        public string SectionShortName
		{
			get
			{
				return strSectionShortName;
            }
			set
			{
                strSectionShortName = value;
            }
		}
        /// <summary>
        /// Uses the same char type as Sections.SectionType, so an unset value reads as '\0'.
        /// </summary>
        public char SectionType
		{
			get
			{
				return SectionType1;
            }
			set
			{
                SectionType1 = value;
            }
		}

    }
}
