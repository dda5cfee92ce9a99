/*
 * Records a data grid's page number, sort expression and filter selections so that a browse page
 * can put the grid and its filter controls back as they were. A page builds it through a
 * constructor, and every constructor funnels into Init. Later the page calls RestoreUI to refill
 * the sort string, filter expression and filter controls, and RestoreGridPageNumber to move the
 * grid to the saved page and bind it. The shorter overloads serve grids without sorting; they
 * store or return an empty sort string.
 */
namespace BrilaBex.CommonClasses
{
    /// <summary>
    /// Summary description for AdminSessionState.
    /// </summary>
    public class AdminSessionState
    {
        /// <summary>
        /// Zero-based grid page index. At zero or below, RestoreGridPageNumber leaves the grid
        /// untouched and does not bind it.
        /// </summary>
        public int PageNumber;
        public string SortBy;

        /// <summary>
        /// Saved SelectedIndex values of the filter column and operator drop-downs. RestoreUI
        /// writes them back as indexes, so they stay meaningful only while the lists keep the same
        /// items in the same order.
        /// </summary>
        public int FilterColumnList_posn;
        public int FilterOperatorList_posn;
        public string FilterValue;
        public string FilterExpression;

        public AdminSessionState()
        {

        }

        public AdminSessionState( int PageNumber, 
                                       string SortBy, 
                                       string FilterExpression, 
                                       int FilterColummList_posn, 
                                       int FilterOperatorList_posn, 
                                       string FilterValue)
        {
            Init(PageNumber, SortBy, FilterExpression, FilterColummList_posn, FilterOperatorList_posn, FilterValue);
        }

        // for non sortable grid

        public AdminSessionState( int PageNumber, 
                                       string FilterExpression, 
                                       int FilterColummList_posn, 
                                       int FilterOperatorList_posn, 
                                       string FilterValue)
        {
            string sortBy = "";
            Init( PageNumber, sortBy, FilterExpression, FilterColummList_posn, FilterOperatorList_posn, FilterValue);
        }

        private void Init( int PageNumber, 
                                       string SortBy, 
                                       string FilterExpression, 
                                       int FilterColumnList_posn, 
                                       int FilterOperatorList_posn, 
                                       string FilterValue)
        {
            this.PageNumber = PageNumber;
            this.SortBy = SortBy;
            this.FilterColumnList_posn = FilterColumnList_posn;
            this.FilterOperatorList_posn = FilterOperatorList_posn;
            this.FilterValue = FilterValue;
            this.FilterExpression = FilterExpression;
        }

        public void RestoreGridPageNumber( ref System.Web.UI.WebControls.DataGrid dg)
        {
            if ( PageNumber > 0 )
            {
                // The saved index is clamped to the last page the grid knew of before this bind.
                // For example, PageNumber 5 with PageCount 3 gives index 2, and PageCount 0 gives
                // 0 through Max.
                if ( PageNumber < dg.PageCount )
                {
                    dg.CurrentPageIndex = PageNumber;
                }
                else
                {
                    dg.CurrentPageIndex = System.Math.Max( dg.PageCount - 1, 0 );
                }

                try
                {
                    dg.DataBind();
                }
                catch  // for the case that after binding the grid ( deleted the last record after the stateservice is saved), 
                // the page index is > the page count 
                {
                    // Re-checks the index against the grid's current PageCount and binds again. An
                    // exception from this second bind propagates to the caller.
                    if( dg.CurrentPageIndex < 0 || dg.CurrentPageIndex >= dg.PageCount )
                    {
                        dg.CurrentPageIndex = System.Math.Max( dg.PageCount - 1, 0 );
                    }
                    dg.DataBind();
                }
            }
        }

        public void RestoreUI(ref string SortBy,
                                    ref string FilterExpression,
                                     ref System.Web.UI.WebControls.DropDownList FilterColumnList, 
                                     ref System.Web.UI.WebControls.DropDownList FilterOperatorList,  
                                     ref System.Web.UI.WebControls.TextBox FilterValue)
        {
           
            // SortBy and FilterExpression are ref strings, so these assignments replace the
            // caller's own variables.
            SortBy = this.SortBy;
            FilterExpression = this.FilterExpression;
            FilterColumnList.SelectedIndex = this.FilterColumnList_posn;
            FilterOperatorList.SelectedIndex = this.FilterOperatorList_posn;
            FilterValue.Text = this.FilterValue;
        }

        public void RestoreUI(ref string FilterExpression,
                     ref System.Web.UI.WebControls.DropDownList FilterColumnList, 
                     ref System.Web.UI.WebControls.DropDownList FilterOperatorList,  
                     ref System.Web.UI.WebControls.TextBox FilterValue)
        {
            string sortBy = "";
            RestoreUI(ref sortBy, ref FilterExpression, ref FilterColumnList, ref FilterOperatorList, ref FilterValue);
        }

    }
}
