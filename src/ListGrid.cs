/*
 * Read-only grid bound through a BindingSource to its own List<T>. Rows change only through
 * AddData and ClearData.
 */
using Sunny.UI;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public class ListGrid<T> : UIDataGridView
    {
        private readonly BindingSource Source = new BindingSource();

        public List<T> Datas { get; } = new List<T>();

        public ListGrid()
        {
            Source.DataSource = Datas;
            DataSource = Source;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        public void AddData(T row)
        {
            Datas.Add(row);
            // A List<T> raises no change events, so without this reset the grid would not show the
            // new row. Passing false says the columns are unchanged.
            Source.ResetBindings(false);
        }

        public void ClearData()
        {
            Datas.Clear();
            Source.ResetBindings(false);
        }
    }
}
