// Stand-in for the client's navigation-plus-pages control (Garvanex.Views.NavigatorViewsControl).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garvanex.Controls.NavBar;

namespace Garvanex.Views
{
    /// <summary>
    /// On the left, the visible navigation items of NavBarManager under their groups; on the
    /// right, ViewCollection, which shows one page. Clicking an item sets NavBarManager.Value.
    /// </summary>
    public class NavigatorViewsControl : UserControl
    {
        private readonly TreeView _list;
        private bool _syncing;

        public NavigatorViewsControl()
        {
            NavBarManager = new NavBarManager();
            Appearance = new AppearanceSettings(this);
            LookAndFeel = new LookAndFeelSettings();
            ViewCollection = new ViewCollectionControl { Name = "ViewCollection", Dock = DockStyle.Fill };
            _list = new TreeView
            {
                Name = "NavigationList",
                Dock = DockStyle.Left,
                Width = 200,
                BorderStyle = BorderStyle.None,
                HideSelection = false,
                FullRowSelect = true,
                ShowLines = false,
                ShowPlusMinus = false,
                ShowRootLines = false,
                ItemHeight = 24
            };
            var separator = new System.Windows.Forms.Panel { Dock = DockStyle.Left, Width = 1, BackColor = SystemColors.ControlDark };

            // The control added last docks first, so the list ends up leftmost.
            Controls.Add(ViewCollection);
            Controls.Add(separator);
            Controls.Add(_list);

            _list.BeforeSelect += List_BeforeSelect;
            _list.AfterSelect += List_AfterSelect;
            _list.BeforeCollapse += (s, e) => e.Cancel = true;
            NavBarManager.NavigationChanged += (s, e) => RebuildList();
            NavBarManager.PropertyChanged += (s, e) => ShowSelection();
        }

        public NavBarManager NavBarManager { get; }

        public ViewCollectionControl ViewCollection { get; }

        public AppearanceSettings Appearance { get; }

        public LookAndFeelSettings LookAndFeel { get; }

        private void List_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Group headings cannot be selected.
            if (!_syncing && !(e.Node?.Tag is NavBarItem))
                e.Cancel = true;
        }

        private void List_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!_syncing && e.Node?.Tag is NavBarItem item)
                NavBarManager.Value = item.Value;
        }

        private void RebuildList()
        {
            _syncing = true;
            _list.BeginUpdate();
            try
            {
                _list.Nodes.Clear();
                var visible = NavBarManager.NavigationItems.Where(i => i.IsVisible).ToList();
                foreach (var group in NavBarManager.NavigationGroups)
                {
                    var items = visible.Where(i => i.Group == group).ToList();
                    if (items.Count == 0)
                        continue;
                    var groupNode = new TreeNode(group.Text ?? string.Empty) { Tag = group, NodeFont = new Font(_list.Font, FontStyle.Bold) };
                    foreach (var item in items)
                        groupNode.Nodes.Add(new TreeNode(item.Text ?? string.Empty) { Tag = item });
                    _list.Nodes.Add(groupNode);
                }
                foreach (var item in visible.Where(i => i.Group == null || !NavBarManager.NavigationGroups.Contains(i.Group)))
                    _list.Nodes.Add(new TreeNode(item.Text ?? string.Empty) { Tag = item });
                _list.ExpandAll();
            }
            finally
            {
                _list.EndUpdate();
                _syncing = false;
            }
            ShowSelection();
        }

        private void ShowSelection()
        {
            var selected = NavBarManager.SelectedItem;
            var node = _list.Nodes.Cast<TreeNode>()
                .SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>()))
                .FirstOrDefault(n => selected != null && n.Tag == selected);
            _syncing = true;
            try
            {
                _list.SelectedNode = node;
            }
            finally
            {
                _syncing = false;
            }
        }

        /// <summary>
        /// The page area: of its child controls only SelectedControl is shown, filling it.
        /// </summary>
        public class ViewCollectionControl : Control, INotifyPropertyChanged
        {
            private Control _selectedControl;

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The shown child, or null to show none; a control that is not a child yet is added.
            /// </summary>
            public Control SelectedControl
            {
                get { return _selectedControl; }
                set
                {
                    if (ReferenceEquals(_selectedControl, value))
                        return;
                    if (value != null && !Controls.Contains(value))
                        Controls.Add(value);
                    _selectedControl = value;
                    foreach (Control child in Controls)
                        child.Visible = ReferenceEquals(child, value);
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedControl)));
                }
            }

            protected override void OnControlAdded(ControlEventArgs e)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.Visible = ReferenceEquals(e.Control, _selectedControl);
                base.OnControlAdded(e);
            }

            protected override void OnControlRemoved(ControlEventArgs e)
            {
                base.OnControlRemoved(e);
                if (ReferenceEquals(e.Control, _selectedControl))
                    SelectedControl = null;
            }
        }

        /// <summary>
        /// Look of the navigation list: BackColor applies when Options.UseBackColor is true.
        /// </summary>
        public class AppearanceSettings
        {
            private readonly NavigatorViewsControl _owner;
            private Color _backColor = Color.Empty;

            internal AppearanceSettings(NavigatorViewsControl owner)
            {
                _owner = owner;
                Options = new AppearanceOptions(this);
            }

            public Color BackColor
            {
                get { return _backColor; }
                set
                {
                    _backColor = value;
                    Apply();
                }
            }

            public AppearanceOptions Options { get; }

            internal void Apply()
            {
                if (Options.UseBackColor && !_backColor.IsEmpty && _backColor.A == 255)
                    _owner._list.BackColor = _backColor;
                else
                    _owner._list.ResetBackColor();
            }
        }

        /// <summary>
        /// Which appearance settings are in use.
        /// </summary>
        public class AppearanceOptions
        {
            private readonly AppearanceSettings _owner;
            private bool _useBackColor;

            internal AppearanceOptions(AppearanceSettings owner)
            {
                _owner = owner;
            }

            public bool UseBackColor
            {
                get { return _useBackColor; }
                set
                {
                    _useBackColor = value;
                    _owner.Apply();
                }
            }
        }

        /// <summary>
        /// Skin settings; the stand-in has a single look and only keeps them.
        /// </summary>
        public class LookAndFeelSettings
        {
            public string SkinName { get; set; }

            public bool UseDefaultLookAndFeel { get; set; } = true;
        }
    }
}
