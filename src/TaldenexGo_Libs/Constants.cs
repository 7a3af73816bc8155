namespace TaldenexGo_Libs
{
    public static class Constants
    {
        #region Product

        public const string DesignerTitle = "QuateRen Designer";

        /// <summary>
        /// Which program asks the licence server; sent as CheckOpenFile.Type and used to name the stored licence.
        /// </summary>
        public const string Editor_Type = "editor";

        /// <summary>
        /// The platform the program is built for; sent as CheckOpenFile.OS.
        /// </summary>
        public const string OS_Type = "windows";

        public const bool IsShowPrintAndExportPDF_Editor = true;

        #endregion

        #region Nested types

        public static class ExamGroupType
        {
            /// <summary>
            /// ChildExam.Type of a case study.
            /// </summary>
            public const int Parent = 1;
        }

        #endregion
    }
}
