// Stand-in for the client's text editor (Garvanex.Controls.Controls.GarvanexTextEdit), on a plain WinForms TextBox.
using System.ComponentModel;
using System.Windows.Forms;
using Garvanex.Controls.Helpers;

namespace Garvanex.Controls.Controls
{
    /// <summary>
    /// A single-line text editor whose editor settings sit in Properties.
    /// </summary>
    public class GarvanexTextEdit : TextBox
    {
        public GarvanexTextEdit()
        {
            Properties = new TextEditProperties(this);
            GarvanexControlProperties = new GarvanexControlProperties(this);
        }

        public TextEditProperties Properties { get; }

        public GarvanexControlProperties GarvanexControlProperties { get; }

        /// <summary>
        /// Editor settings; each one applies to the editor at once.
        /// </summary>
        public sealed class TextEditProperties : ISupportInitialize
        {
            private readonly GarvanexTextEdit _owner;

            internal TextEditProperties(GarvanexTextEdit owner)
            {
                _owner = owner;
            }

            public bool ReadOnly
            {
                get { return _owner.ReadOnly; }
                set { _owner.ReadOnly = value; }
            }

            public void BeginInit()
            {
                _owner.SuspendLayout();
            }

            public void EndInit()
            {
                _owner.ResumeLayout(true);
            }
        }
    }
}
