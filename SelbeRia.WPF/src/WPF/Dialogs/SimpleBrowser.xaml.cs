using System.Windows;
using System.Windows.Controls;

namespace SelbeRia.WPF.Dialogs
{
    /// <summary>
    /// Interaction logic for SimpleBrowser.xaml
    /// </summary>
    public partial class SimpleBrowser
    {
        /// <summary>
        /// Hosts a single WebBrowser named Browser, with no behaviour of its own.
        /// </summary>
        public SimpleBrowser()
        {
            InitializeComponent();
        }
    }
}
