/*
 * Declares a taskbar class whose only method does nothing.
 */
using System.Windows;

namespace SelbeRia.WPF.NET46.API
{
    public class TaskBar
    {
        public void Test()
        {

        }
    }
}
