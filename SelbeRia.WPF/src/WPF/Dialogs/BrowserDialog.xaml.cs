using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Timers;

namespace SelbeRia.WPF.Dialogs
{
	public partial class BrowserDialog
    {
		/// <summary>
		/// When true, the window closes 10 seconds after every completed navigation.
		/// </summary>
		public bool AutoClose = false;

		public BrowserDialog()
		{
			InitializeComponent();

			// Cerco di chiudere la finestra quando l'elemento è stato caricato.
			Browser.Navigated += Browser_Navigated;
		}

		private void Browser_Navigated(object sender, NavigationEventArgs e)
		{
			if (AutoClose)
			{
				// System.Timers.Timer raises Elapsed on a thread-pool thread, so Close has to go
				// through the Dispatcher. Each navigation starts its own timer.
				var timer = new Timer(10*1000);
				timer.Elapsed += (o, s) =>
				{
					timer.Stop();
					Dispatcher.BeginInvoke(new Action(Close));
				};
				timer.Start();// chiamare l'handler l'close 10 secondi dopo
			}

		}

		private void NavigateTo_OnClick(object sender, RoutedEventArgs e)
		{
			// Cerco di aprire la Url
			if (string.IsNullOrWhiteSpace(UrlBar.Text)) return;

			Browser.Navigate(UrlBar.Text);
		}
	}
}
