/*
 * Carries the paging, search and column values a DataTables grid sends with each request.
 */
namespace VfAccountApps.Domain.Models
{
    
    // jQuery.DataTables.Sortable + pagination + server side
    public class JQueryDataTableParamModel
    {
        public string sEcho { get; set; }
        public string sSearch { get; set; }
        public int iDisplayLength { get; set; }
        /// <summary>
        /// Zero-based offset of the first row; iDisplayLength is the row count.
        /// </summary>
        public int iDisplayStart { get; set; }
        public int iColumns { get; set; }
        public int iSortingCols { get; set; }
        public string sColumns { get; set; }
    }
}
