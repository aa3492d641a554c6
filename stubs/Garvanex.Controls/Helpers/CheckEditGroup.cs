// Stand-in for the client's radio group of check editors (Garvanex.Controls.Helpers.CheckEditGroup<T>).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garvanex.Controls.Controls;

namespace Garvanex.Controls.Helpers
{
    /// <summary>
    /// Makes check editors act as one radio group with a value per editor. Checking an editor sets
    /// Value and unchecks the others; setting Value checks the matching editor, or none.
    /// </summary>
    public class CheckEditGroup<T> : INotifyPropertyChanged
    {
        private readonly List<KeyValuePair<GarvanexCheckEdit, T>> _edits = new List<KeyValuePair<GarvanexCheckEdit, T>>();
        private T _value;
        private bool _updating;

        public event PropertyChangedEventHandler PropertyChanged;

        public T Value
        {
            get { return _value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(_value, value))
                    return;
                _value = value;
                ShowValue();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }

        public void Add(GarvanexCheckEdit edit, T value)
        {
            if (edit == null)
                throw new ArgumentNullException(nameof(edit));
            _edits.Add(new KeyValuePair<GarvanexCheckEdit, T>(edit, value));
            edit.CheckedChanged += Edit_CheckedChanged;
            ShowValue();
        }

        private void Edit_CheckedChanged(object sender, EventArgs e)
        {
            if (_updating)
                return;
            var edit = (GarvanexCheckEdit)sender;
            if (!edit.Checked)
            {
                // A radio editor is unchecked only through the group; keep the current choice shown.
                ShowValue();
                return;
            }
            foreach (var pair in _edits)
            {
                if (pair.Key == edit)
                {
                    Value = pair.Value;
                    break;
                }
            }
            ShowValue();
        }

        private void ShowValue()
        {
            _updating = true;
            try
            {
                bool found = false;
                foreach (var pair in _edits)
                {
                    bool isMatch = !found && EqualityComparer<T>.Default.Equals(pair.Value, _value);
                    found |= isMatch;
                    pair.Key.Checked = isMatch;
                }
            }
            finally
            {
                _updating = false;
            }
        }
    }
}
