// Stand-in for the client's message box view model (Garvanex.Views.GarvanexMessageBoxViewModel).
using System.Windows.Forms;

namespace Garvanex.Views
{
    /// <summary>
    /// What a message box with details shows; DialogUtils builds the box from it.
    /// </summary>
    public class GarvanexMessageBoxViewModel
    {
        public GarvanexMessageBoxViewModel(string caption, string text, string details,
            MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxMode mode, bool showDetails)
        {
            Caption = caption;
            Text = text;
            Details = details;
            Buttons = buttons;
            Icon = icon;
            Mode = mode;
            ShowDetails = showDetails;
        }

        public string Caption { get; }

        public string Text { get; }

        /// <summary>
        /// Extra text (such as a stack trace) shown in a box the user can open.
        /// </summary>
        public string Details { get; }

        public MessageBoxButtons Buttons { get; }

        public MessageBoxIcon Icon { get; }

        public MessageBoxMode Mode { get; }

        /// <summary>
        /// True opens the details box at once.
        /// </summary>
        public bool ShowDetails { get; }

        /// <summary>
        /// Critical shows the message text in bold red.
        /// </summary>
        public enum MessageBoxMode
        {
            Normal,
            Critical
        }
    }
}
