/*
 * Copies the client grid's current selection into NjBureauService's SelectedClient and
 * SelectedClientList whenever the selection changes.
 */
using Cyvevia.Bureau.Base;
using Cyvevia.Bureau.Data.Entities.Impl;
using System.Collections.Generic;
using System.Windows.Controls;

namespace WKBureauOutlookAddIn
{
    /// <summary>
    /// Interaction logic for ListOfNJBureauClients.xaml
    /// </summary>
    public partial class ListOfNJBureauClients : UserControl
    {
        public ListOfNJBureauClients()
        {
            InitializeComponent();
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A fresh list on each change means it holds only the rows selected now; with no
            // selection it is empty, not null.
            NjBureauService.SelectedClientList = new List<Person>();
            // An empty selection clears SelectedClient.
            NjBureauService.SelectedClient = dgClientList.SelectedItem as Person;
            foreach (var item in dgClientList.SelectedItems)
            {
                // Any item that is not a Person is added as null by the as cast.
                NjBureauService.SelectedClientList.Add(item as Person);
                
            }

        }
    }
}
