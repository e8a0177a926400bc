/*
 * Holds one grid column's display settings as plain properties over private fields. GridColumnsBLL
 * fills these from the rows of a database query and returns them as a list for a named grid.
 */
using System;

namespace EDMSAPI
{
    public class GridColumns
    {
        /// <summary>
        /// Fields start at default values until they are set: zero for numbers, null for strings
        /// and '\0' for the char.
        /// </summary>
        private int _ColId;
        private string _FieldName;
        private string _Caption;
        private string _RegionalCaption;
        /// <summary>
        /// Width, alignment and the summary, group and merge settings are plain Int32 values, and
        /// nothing in this class limits their range.
        /// </summary>
        private Int32 _Width;
        private Int32 _Aligment;
        private Int32 _SummeryRequired;
        private Int32 _SummeryType;
        private Int32 _GroupRequired;
        private Int32 _GroupTotalRequired;
        private Int32 _CellMerge;
        /// <summary>
        /// DataType is stored as a char rather than a string, so it holds exactly one character.
        /// </summary>
        private char _DataType;
        private Int32 _Decimals;
        /// <summary>
        /// Each property only reads or writes its backing field, with no validation, so any value
        /// assigned is kept as given.
        /// </summary>
        public int ColId
        {
            get { return _ColId; }
            set { _ColId = value; }
        }
        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }
        public string RegionalCaption
        {
            get { return _RegionalCaption; }
            set { _RegionalCaption = value; }
        }
        public Int32 Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        public Int32 Aligment
        {
            get { return _Aligment; }
            set { _Aligment = value; }
        }
        public Int32 SummeryRequired
        {
            get { return _SummeryRequired; }
            set { _SummeryRequired = value; }
        }
        public Int32 SummeryType
        {
            get { return _SummeryType; }
            set { _SummeryType = value; }
        }
        public Int32 GroupRequired
        {
            get { return _GroupRequired; }
            set { _GroupRequired = value; }
        }
        public Int32 GroupTotalRequired
        {
            get { return _GroupTotalRequired; }
            set { _GroupTotalRequired = value; }
        }
        public Int32 CellMerge
        {
            get { return _CellMerge; }
            set { _CellMerge = value; }
        }
        public char DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }
        public Int32 Decimals
        {
            get { return _Decimals; }
            set { _Decimals = value; }
        }
    }
}
