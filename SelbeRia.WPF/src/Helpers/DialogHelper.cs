/*
 * Wraps MessageBox and the project's input dialogs into static calls that show a popup and turn
 * its outcome into a plain value. Every message overload funnels into the four-argument
 * PopUpMessage, which is the one place that calls MessageBox.Show; the alert, error and question
 * variants differ only in icon and buttons. The input helpers build a dialog window, fill its
 * fields, show it modally with ShowDialog and read the fields back once it closes. BrowserDialog
 * is the exception: it is shown with Show, so that call returns while the window stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SelbeRia.WPF.Dialogs;

namespace SelbeRia.Helpers
{
    /// <summary>
    /// Wrapper intorno al MessageBox, per creare popup.
    /// </summary>
    public static class DialogHelper
    {
        /// <summary>
        /// PopUp info.
        /// </summary>
        public static MessageBoxResult PopUpAlert(string text, string caption)
        {
            return PopUpMessage(text, caption, MessageBoxImage.Exclamation, MessageBoxButton.OK);
        }

        /// <summary>
        /// PopUp info.
        /// </summary>
        public static MessageBoxResult PopUpMessage(string text)
        {
            return PopUpMessage(text, "", MessageBoxImage.None, MessageBoxButton.OK);
        }

        /// <summary>
        /// PopUp info.
        /// </summary>
        public static MessageBoxResult PopUpMessage(string text, string caption, MessageBoxImage icon, MessageBoxButton button)
        {
            // MessageBox.Show takes buttons before icon, the reverse of this method's parameter
            // order.
            return MessageBox.Show(text, caption, button, icon);
        }

        /// <summary>
        /// PopUp errore.
        /// </summary>
        public static MessageBoxResult PopUpError(string text, string caption)
        {
            return PopUpMessage(text, caption, MessageBoxImage.Hand, MessageBoxButton.OK);
        }

        /// <summary>
        /// PopUp errore.
        /// </summary>
        public static MessageBoxResult PopUpError(Exception ex, string caption = "Si è verificato un errore")
        {
            // The exception is turned into a multi-line report; a missing inner exception
            // interpolates as nothing, leaving that line empty after its label.
            var text = $"Errore\r\n" +
                       $"Message: {ex.Message}\r\n" +
                       $"Source: {ex.Source}\r\n" +
                       $"Inner Exception: {ex.InnerException}\r\n" +
                       $"Stack Trace: {ex.StackTrace}";

            return PopUpMessage(text, caption, MessageBoxImage.Hand, MessageBoxButton.OK);
        }

        /// <summary>
        /// PopUp input.
        /// </summary>
        public static string PopUpTextInput()
        {
            return PopUpTextInput("", "", "");
        }

        /// <summary>
        /// PopUp input.
        /// </summary>
        public static string PopUpTextInput(string text)
        {
            return PopUpTextInput(text, "", "");
        }

        /// <summary>
        /// PopUp input.
        /// </summary>
        public static string PopUpTextInput(string defaultText, string description, string title)
        {
            var inputBox = new InputBoxWPF();

            // Setto le proprietà.
            inputBox.Title = title;
            inputBox.DescriptionText.Text = description;
            inputBox.ValueText.Text = defaultText;

            inputBox.ShowDialog();

            // Only the OK handler sets DialogResult to true, so closing the window any other way
            // yields an empty string, the same value as an empty entry.
            if (inputBox.DialogResult == true)
            {
                return inputBox.ValueText.Text;
            }

            return "";
        }

        /// <summary>
        /// PopUp YES/NO.
        /// </summary>
        public static bool PopUpYesNo(string description, string title)
        {
            var result = PopUpMessage(description, title, MessageBoxImage.Question, MessageBoxButton.YesNo);

            return result == MessageBoxResult.Yes;
        }

        /// <summary>
        /// PopUp YES/NO/CANCEL.
        /// </summary>
        public static bool? PopUpYesNoCancel(string description, string title)
        {
            var result = PopUpMessage(description, title, MessageBoxImage.Question, MessageBoxButton.YesNoCancel);

            // Yes maps to true and No to false; Cancel, or closing the box, maps to null, so
            // callers must compare with == true.
            if (result == MessageBoxResult.Yes)
                return true;
            if (result == MessageBoxResult.No)
                return false;
            return null;
        }

        /// <summary>
        /// PopUp PasswordBox.
        /// </summary>
        public static string PopUpPassword(string defaultText)
        {
            var inputBox = new PasswordBoxWPF();

            inputBox.ValueText.Password = defaultText;

            inputBox.ShowDialog();

            // The password field is read after the dialog closes, however it was closed.
            return inputBox.ValueText.Password;
        }

        /// <summary>
        /// PopUp Login/Password.
        /// </summary>
        public static KeyValuePair<string, string> PopUpLoginPassword(string description)
        {
            var inputBox = new LoginBoxWPF();

            inputBox.DescriptionText.Text = description;

            inputBox.ShowDialog();

            // Key holds the login and Value holds the password.
            return new KeyValuePair<string, string>(inputBox.LoginText.Text, inputBox.PasswordText.Password);
        }

        /// <summary>
        /// Apre il BrowserDialog sulla url, con postBytes come corpo della richiesta.
        /// </summary>
        public static void BrowserNavigateToPage(string url, byte[] postBytes)
        {
            var browserDialog = new BrowserDialog();

            // postBytes go as the request body; the two nulls leave the target frame and extra
            // headers unset.
            browserDialog.Browser.Navigate(url, null, postBytes, null);

            browserDialog.Show();
        }
    }
}
