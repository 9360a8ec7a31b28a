// Stand-in for the bureau application's mail person selection view.
using System.Windows.Controls;

namespace Cyvevia.Bureau.Base.Modules.CommunicationModule.Views
{
    public partial class MailConflictPersonView : UserControl
    {
        public MailConflictPersonView()
        {
            InitializeComponent();
        }
    }
}
