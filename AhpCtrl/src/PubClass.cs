/*
 * Defines plain field holders for export settings: document metadata, page header and page-number
 * options, and section texts.
 */
namespace AhpCtrl
{
    public class ExportPara
    {
        /// <summary>
        /// Starts with empty metadata and header text, header and page numbers switched on, and
        /// both position values set to 1.
        /// </summary>
        public ExportPara()
        {
            authorOfExportDoc = "";
            titleOfExportDoc = "";
            subjectOfExportDoc = "";
            isAddPageHeader = true;
            pageHeaderText = "";
            pageHeaderPos = 1;
            isAddPageNumber = true;
            pageNumberPos = 1;
        }

        public string authorOfExportDoc;

        public string titleOfExportDoc;

        public string subjectOfExportDoc;

        public bool isAddPageHeader;

        public string pageHeaderText;

        public int pageHeaderPos;

        public bool isAddPageNumber;

        public int pageNumberPos;
    }


    public class ExportContentPara
    {
        /// <summary>
        /// Fields are left unassigned, so each stays null until set.
        /// </summary>
        public ExportContentPara()
        {
        }

        public string TitleAll;

        public string TitleSummary;

        public string Summary;

        public string TitleNote;

        public string Note;

        public string NoteXls1;

        public string NoteXls2;

        public string TitleContent;

        public string Thanks;
    }
}
