/*
 * OK sets the dialog result to true and closes; on load the preset value is selected, so typing
 * replaces it.
 */
using System.Windows;

namespace SelbeRia.WPF.Dialogs
{
	/// <summary>
	/// Interaction logic for InputBoxWPF.xaml
	/// </summary>
	public partial class InputBoxWPF
	{
		public InputBoxWPF()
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
			ValueText.SelectAll();
		}
	}
}
