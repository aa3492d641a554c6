// Stand-in for the client's dialog options (Garvanex.Views.DialogOptions).
using System.Windows.Forms;

namespace Garvanex.Views
{
    /// <summary>
    /// How DialogUtils.ShowDialogView shows a dialog.
    /// </summary>
    public class DialogOptions
    {
        /// <param name="fixedSize">True gives the dialog a fixed size; false lets the user resize it.</param>
        /// <param name="controlState">The window state the dialog opens in.</param>
        public DialogOptions(bool fixedSize, FormWindowState controlState = FormWindowState.Normal)
        {
            FixedSize = fixedSize;
            ControlState = controlState;
        }

        public bool FixedSize { get; }

        public FormWindowState ControlState { get; }
    }
}
