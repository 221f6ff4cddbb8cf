// Stand-in for the native-popup plug-in, device dialogs that are not rebuilt: it prints the dialog
// and presses its first button.
using System;

namespace TheNextFlow.UnityPlugins
{
    public static class MobileNativePopups
    {
        public static void OpenAlertDialog(string title, string message, string accept, Action onAccept)
        {
            Console.WriteLine("[Dialog] " + title + ": " + message + " [" + accept + "] -> " + accept);
            onAccept();
        }

        public static void OpenAlertDialog(string title, string message, string accept, string cancel, Action onAccept, Action onCancel)
        {
            Console.WriteLine("[Dialog] " + title + ": " + message + " [" + accept + "] [" + cancel + "] -> " + accept);
            onAccept();
        }
    }
}
