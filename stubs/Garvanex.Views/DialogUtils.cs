// Stand-in for the client's dialog helpers (Garvanex.Views.DialogUtils), showing real WinForms message boxes and forms.
//
// Test hook: when DialogUtils.Interceptor is set, every DialogUtils call hands it a DialogCall and
// returns its answer instead of showing anything. The program never sets it; only tests do.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garvanex.Infrastructure.Bindings;

namespace Garvanex.Views
{
    /// <summary>
    /// One DialogUtils call as seen by DialogUtils.Interceptor.
    /// </summary>
    public class DialogCall
    {
        /// <summary>
        /// "MessageBox2", "Warning", "Confirmation", "Error", "Exception" or "DialogView".
        /// </summary>
        public string Kind { get; set; }

        public string Caption { get; set; }

        /// <summary>
        /// The message exactly as it would be shown.
        /// </summary>
        public string Text { get; set; }

        public string Details { get; set; }

        public MessageBoxButtons Buttons { get; set; }

        public MessageBoxIcon Icon { get; set; }

        /// <summary>
        /// For "DialogView": the view that would be shown; the interceptor may drive it.
        /// </summary>
        public object View { get; set; }

        /// <summary>
        /// For "DialogView": set when the view model asks to close while the interceptor runs
        /// (true = OK); ShowDialogView then returns OK or Cancel instead of the interceptor's answer.
        /// </summary>
        public bool? CloseResult { get; set; }
    }

    /// <summary>
    /// Message boxes and dialogs. Each call shows a modal window and returns the button chosen.
    /// </summary>
    public static class DialogUtils
    {
        private const string WarningCaption = "Warning";
        private const string ErrorCaption = "Error";

        /// <summary>
        /// Test hook (see the top of this file); null in the program.
        /// </summary>
        public static Func<DialogCall, DialogResult> Interceptor { get; set; }

        /// <summary>
        /// A message box with an optional details box (opened at once with
        /// <paramref name="showDetails"/>); <paramref name="owner"/> is used when it is a window.
        /// </summary>
        public static DialogResult ShowMessageBox2(string caption, string text, string details,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            GarvanexMessageBoxViewModel.MessageBoxMode mode = GarvanexMessageBoxViewModel.MessageBoxMode.Normal,
            object owner = null, bool showDetails = false)
        {
            var model = new GarvanexMessageBoxViewModel(caption, text, details, buttons, icon, mode, showDetails);
            return ShowMessage("MessageBox2", model, owner as IWin32Window);
        }

        public static DialogResult ShowWarning(string text)
        {
            var model = new GarvanexMessageBoxViewModel(WarningCaption, text, null, MessageBoxButtons.OK,
                MessageBoxIcon.Warning, GarvanexMessageBoxViewModel.MessageBoxMode.Normal, false);
            return ShowMessage("Warning", model, null);
        }

        /// <summary>
        /// Shows <paramref name="text"/> followed by <paramref name="question"/> with Yes and No.
        /// </summary>
        public static DialogResult ShowConfirmation(string question, string text, string caption, MessageBoxIcon icon)
        {
            string message = string.IsNullOrEmpty(text) ? question : text + Environment.NewLine + Environment.NewLine + question;
            var model = new GarvanexMessageBoxViewModel(caption, message, null, MessageBoxButtons.YesNo,
                icon, GarvanexMessageBoxViewModel.MessageBoxMode.Normal, false);
            return ShowMessage("Confirmation", model, null);
        }

        /// <summary>
        /// Shows an error. <paramref name="text"/> is a format such as "{0} ... {1}\n{2}": its last
        /// placeholder receives <paramref name="message"/> and the others stay empty.
        /// </summary>
        public static DialogResult ShowError(string message, string text, string caption)
        {
            var model = new GarvanexMessageBoxViewModel(caption, FillFormat(text, message), null, MessageBoxButtons.OK,
                MessageBoxIcon.Error, GarvanexMessageBoxViewModel.MessageBoxMode.Normal, false);
            return ShowMessage("Error", model, null);
        }

        /// <summary>
        /// Shows an exception: <paramref name="text"/> filled like ShowError with the exception's
        /// message, and the full exception in the details box.
        /// </summary>
        public static DialogResult ShowExceptionDialog(Exception exception, string text)
        {
            var model = new GarvanexMessageBoxViewModel(ErrorCaption, FillFormat(text, exception?.Message),
                exception?.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error,
                GarvanexMessageBoxViewModel.MessageBoxMode.Critical, false);
            return ShowMessage("Exception", model, null);
        }

        /// <summary>
        /// Shows the view (a control) docked in a modal form captioned by its dialog view model.
        /// The form closes when the view model calls Close(bool): OK for true, Cancel for false;
        /// closing the window otherwise gives Cancel.
        /// </summary>
        public static DialogResult ShowDialogView(IDialogView view, DialogOptions options)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));
            var control = view as Control ?? throw new ArgumentException("The dialog view must be a control.", nameof(view));
            var viewModel = view.DialogViewModel;
            options = options ?? new DialogOptions(false);

            var interceptor = Interceptor;
            if (interceptor != null)
            {
                var call = new DialogCall { Kind = "DialogView", Caption = viewModel?.Caption, View = view };
                EventHandler<DialogCloseRequestedEventArgs> record = (s, e) => call.CloseResult = e.Result;
                if (viewModel != null)
                    viewModel.CloseRequested += record;
                try
                {
                    var answer = interceptor(call);
                    return call.CloseResult.HasValue
                        ? (call.CloseResult.Value ? DialogResult.OK : DialogResult.Cancel)
                        : answer;
                }
                finally
                {
                    if (viewModel != null)
                        viewModel.CloseRequested -= record;
                }
            }

            using (var form = new Form())
            {
                form.Text = viewModel?.Caption ?? string.Empty;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Size = new Size(1000, 700);
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.FormBorderStyle = options.FixedSize ? FormBorderStyle.FixedDialog : FormBorderStyle.Sizable;
                form.MaximizeBox = !options.FixedSize;
                form.WindowState = options.ControlState;
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.AcceptButton = view.AcceptButton;
                form.CancelButton = view.CancelButton;

                EventHandler<DialogCloseRequestedEventArgs> close = (s, e) =>
                    form.DialogResult = e.Result ? DialogResult.OK : DialogResult.Cancel;
                if (viewModel != null)
                    viewModel.CloseRequested += close;
                try
                {
                    return form.ShowDialog();
                }
                finally
                {
                    if (viewModel != null)
                        viewModel.CloseRequested -= close;
                }
            }
        }

        /// <summary>
        /// Puts <paramref name="message"/> in the last placeholder of <paramref name="format"/>
        /// and empties the others; a format without placeholders, or a broken one, gets the
        /// message on a new line.
        /// </summary>
        private static string FillFormat(string format, string message)
        {
            message = message ?? string.Empty;
            if (string.IsNullOrEmpty(format))
                return message;
            int last = -1;
            foreach (Match match in Regex.Matches(format.Replace("{{", string.Empty), @"\{(\d+)[^{}]*\}"))
                last = Math.Max(last, int.Parse(match.Groups[1].Value));
            if (last < 0)
                return format + Environment.NewLine + message;
            var args = new object[last + 1];
            for (int i = 0; i < last; i++)
                args[i] = string.Empty;
            args[last] = message;
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format + Environment.NewLine + message;
            }
        }

        private static DialogResult ShowMessage(string kind, GarvanexMessageBoxViewModel model, IWin32Window owner)
        {
            var interceptor = Interceptor;
            if (interceptor != null)
            {
                return interceptor(new DialogCall
                {
                    Kind = kind,
                    Caption = model.Caption,
                    Text = model.Text,
                    Details = model.Details,
                    Buttons = model.Buttons,
                    Icon = model.Icon
                });
            }
            if (string.IsNullOrEmpty(model.Details) && model.Mode == GarvanexMessageBoxViewModel.MessageBoxMode.Normal)
                return MessageBox.Show(owner, model.Text ?? string.Empty, model.Caption ?? string.Empty, model.Buttons, model.Icon);
            using (var form = new MessageForm(model))
            {
                return form.ShowDialog(owner);
            }
        }

        /// <summary>
        /// A message box with an icon, the text, a details box and the buttons.
        /// </summary>
        private sealed class MessageForm : Form
        {
            private readonly TextBox _details;

            public MessageForm(GarvanexMessageBoxViewModel model)
            {
                Text = model.Caption ?? string.Empty;
                FormBorderStyle = FormBorderStyle.Sizable;
                StartPosition = FormStartPosition.CenterScreen;
                MinimizeBox = false;
                MaximizeBox = false;
                ShowInTaskbar = false;
                ClientSize = new Size(520, 160);

                var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3, Padding = new Padding(10) };
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                var icon = GetIcon(model.Icon);
                if (icon != null)
                    layout.Controls.Add(new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 10, 0) }, 0, 0);
                var message = new Label { Text = model.Text ?? string.Empty, AutoSize = true, MaximumSize = new Size(440, 0) };
                if (model.Mode == GarvanexMessageBoxViewModel.MessageBoxMode.Critical)
                {
                    message.ForeColor = Color.DarkRed;
                    message.Font = new Font(message.Font, FontStyle.Bold);
                }
                layout.Controls.Add(message, 1, 0);

                _details = new TextBox
                {
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false,
                    Dock = DockStyle.Fill,
                    Text = model.Details ?? string.Empty,
                    Visible = false
                };
                layout.Controls.Add(_details, 0, 1);
                layout.SetColumnSpan(_details, 2);

                var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
                AddButtons(buttons, model.Buttons);
                if (!string.IsNullOrEmpty(model.Details))
                {
                    var toggle = new Button { Text = "Details", AutoSize = true };
                    toggle.Click += (s, e) => SetDetailsVisible(!_details.Visible);
                    buttons.Controls.Add(toggle);
                }
                layout.Controls.Add(buttons, 0, 2);
                layout.SetColumnSpan(buttons, 2);
                Controls.Add(layout);

                if (model.ShowDetails && !string.IsNullOrEmpty(model.Details))
                    SetDetailsVisible(true);
            }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                ActiveControl = AcceptButton as Control;
            }

            private void SetDetailsVisible(bool visible)
            {
                _details.Visible = visible;
                ClientSize = new Size(Math.Max(ClientSize.Width, visible ? 700 : 520), visible ? 420 : 160);
            }

            private void AddButtons(FlowLayoutPanel panel, MessageBoxButtons buttons)
            {
                DialogResult[] results;
                switch (buttons)
                {
                    case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                    case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                    case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                    case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                    case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                    default: results = new[] { DialogResult.OK }; break;
                }
                // The panel flows right to left, so add the last button first.
                for (int i = results.Length - 1; i >= 0; i--)
                {
                    var button = new Button { Text = results[i].ToString(), DialogResult = results[i], AutoSize = true };
                    panel.Controls.Add(button);
                    if (i == 0)
                        AcceptButton = button;
                    if (i == results.Length - 1)
                        CancelButton = button;
                }
            }

            private static Icon GetIcon(MessageBoxIcon icon)
            {
                switch (icon)
                {
                    case MessageBoxIcon.Error: return SystemIcons.Error;
                    case MessageBoxIcon.Warning: return SystemIcons.Warning;
                    case MessageBoxIcon.Information: return SystemIcons.Information;
                    case MessageBoxIcon.Question: return SystemIcons.Question;
                    default: return null;
                }
            }
        }
    }
}
