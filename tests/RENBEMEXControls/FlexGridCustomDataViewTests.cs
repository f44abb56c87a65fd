/*
 * Checks that FlexGrid shows a CustomDataView page by page: built with 2 over the three Orders
 * rows, the first page shows ABC and XYZ and the next shows QRS.
 */
using ControlLibrary;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridCustomDataViewTests
    {
        [Fact]
        public void ACustomDataViewShowsItsPageAndFollowsPaging()
        {
            CustomDataView view = new CustomDataView(GridForm.Orders(), 2);
            using (GridForm f = new GridForm(view))
            {
                Assert.Equal("Symbol,ABC,XYZ", f.Column("Symbol"));
                // Not a DataTable or DataView: no column count.
                Assert.Equal(-1, f.Grid.GetColumnCount());
                // After NextPage the same view is assigned again, and the new page is read only
                // after that assignment.
                view.NextPage();
                f.Grid.DataSource = view;
                Assert.Equal("Symbol,QRS", f.Column("Symbol"));
            }
        }
    }
}
