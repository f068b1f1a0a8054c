/*
 * Closes the password dialog with a true result on OK and exposes a fixed Description of
 * "Password".
 */
using System.Windows;

namespace SelbeRia.WPF.Dialogs
{
	/// <summary>
	/// Interaction logic for PasswordBoxWPF.xaml
	/// </summary>
	public partial class PasswordBoxWPF
	{
		public string Description => "Password";

	    public PasswordBoxWPF()
		{
			InitializeComponent();
		}
		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
            Close();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
		}
	}
}
