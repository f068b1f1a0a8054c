/*
 * Queues a collection Add on the application dispatcher, so the item is added later on the UI
 * thread rather than during the call.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace SelbeRia.Extensions
{
    public static class Extensions
    {
        public static void AddOnUI<T>(this ICollection<T> collection, T item)
        {
            Action<T> addMethod = delegate(T arg) { collection.Add(arg); };
            Application.Current.Dispatcher.BeginInvoke(addMethod, item);
        }
    }
}
