/*
 * Closes the login dialog with a true result when OK is clicked.
 */
using System.Windows;

namespace SelbeRia.WPF.Dialogs
{
	/// <summary>
	/// Interaction logic for LoginBoxWPF.xaml
	/// </summary>
	public partial class LoginBoxWPF
	{
		public LoginBoxWPF()
		{
			InitializeComponent();
		}
		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}
	}
}
