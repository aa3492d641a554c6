using System.Linq;
using System.Windows.Forms;
using Garvanex.Controls.Helpers.StyleControllers;
using Garvanex.Controls.UserControls;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Infrastructure.Extensions;
using Garvanex.Infrastructure.Utililities;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using Garvanex.Controls;
using Garvanex.Controls.Controls;
using Garvanex.Views;

namespace Garvanex.Migration.Views
{
    /// <summary>
    /// Represents a multi-page view.
    /// </summary>
    public class MigrationView : GarvanexXtraView, IDialogView
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="MigrationView"/>.
        /// </summary>
        public MigrationView()
        {
            InitializeComponent();
            ViewModelType = typeof (MigrationDialogViewModel);
            // This must run after InitializeComponent, because that is where _bottomPanel is
            // created.
            _bottomPanel.BackColor = UiGlobals.FooterBackColor;
           
            // Binding builds the navigation, the pages and the bindings, and unbinding clears
            // them. The two handlers are meant as a pair.
            ViewModelBinding += MigrationView_ViewModelBinding;
            ViewModelUnbinding += MigrationView_ViewModelUnbinding;
        }

        #endregion

        #region Public Properties
        
        /// <summary>
        /// CAST object to external view model class
        /// </summary>
        protected MigrationDialogViewModel MigrationDialogViewModel
        {
            // Throws InvalidCastException if ViewModel is of any type other than
            // MigrationDialogViewModel, which the constructor sets as ViewModelType.
            get { return (MigrationDialogViewModel)ViewModel; }
        }

        /// <summary>
        /// CAST inherited dialog view model to dialog view model
        /// </summary>
        public IDialogViewModel DialogViewModel
        {
            get { return MigrationDialogViewModel; }
        }

        /// <summary>
        /// Returns when the View should respond from KeyUP=ENTER or OK button is clicked
        /// </summary>
        public IButtonControl AcceptButton
        {
            // Always null. OK and Cancel are wired through the command bindings in the binding
            // handler.
            get { return null; }
        }

        /// <summary>
        /// Returns when the View should respond from KeyUP=ESCAPE or CANCEL button is clicked
        /// </summary>
        public IButtonControl CancelButton
        {
            get { return null; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates a new view object of the unhosted view mode.
        /// </summary>
        /// <param name="viewModel">The view model to create a view for.</param>
        /// <returns>The created view object.</returns>
        /// <exception cref="Exception"><i>viewModel</i> does not have an associated view.</exception>
        protected virtual IView CreateView(object viewModel)
        {
            // A null attribute list from the lookup counts the same as having no ViewAttribute.
            var viewAttribute = viewModel.GetClassAttributes<ViewAttribute>(false)?.FirstOrDefault();
            if (viewAttribute == null)
            {
                throw new Exception("Unsupported view model");
            }

            // ViewType must implement IView and have a public parameterless constructor. Otherwise
            // Activator or the cast throws.
            var view = (IView)Activator.CreateInstance(viewAttribute.ViewType);
            // The view model is set only after construction, so the page view cannot use it in its
            // constructor.
            view.ViewModel = viewModel;

            return view;
        }

       
        #endregion

        #region Event handling
        /// <summary>
        /// Binding of viewmodels to view or views.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">Additional event arguments.</param>
        void MigrationView_ViewModelBinding(object sender, EventArgs e)
        {

            // Groups and items are added between SuspendBind and ResumeBind. The page controls and
            // bindings are created only after ResumeBind.
            _navigatableViews.NavBarManager.SuspendBind();

            //Add groups and items for navigation to the navigation manager.
            foreach (var group in MigrationDialogViewModel.MigrationViewModel.Groups)
            {
                _navigatableViews.NavBarManager.NavigationGroups.Add(group);
            }
            foreach (var item in MigrationDialogViewModel.MigrationViewModel.Items)
            {
                _navigatableViews.NavBarManager.NavigationItems.Add(item);
            }

            _navigatableViews.NavBarManager.ResumeBind(true);
            // Maps each page's navigation value to its page control. The one-way binding further
            // down looks up the selected navigation value here, and a value with no entry leaves
            // no control selected. The two-way binding converts ActivePageIndex: -1 becomes a null
            // value, and index 2 becomes Pages[2].NavBarItem.Value. Going back, a null value
            // becomes -1.
            var viewCache = new Dictionary<object, Control>();

            //CREATE THE MIGRATION VIEW
            foreach (var page in MigrationDialogViewModel.MigrationViewModel.Pages)
            {
                //This will create a Migration View, Set the viewmodel and add to the control.
                var pageView = (Control)CreateView(page);
                // Page controls are added in Pages order, the same order ActivePageIndex counts
                // in.
                _navigatableViews.ViewCollection.Controls.Add(pageView);
                // Dictionary.Add throws ArgumentException when two pages share a NavBarItem value,
                // so every page needs a distinct one. The same value is the key the selection
                // bindings use in both directions.
                viewCache.Add(page.NavBarItem.Value, pageView);
            }

            //Create bindings using navigator viewmodel and the selection index of the view
            ControlBindings.AddNotifyPropertyChangedBinding(
                _navigatableViews.NavBarManager,
                manager => manager.Value,
                MigrationDialogViewModel.MigrationViewModel,
                model => model.ActivePageIndex,
                i => i >= 0
                    ? MigrationDialogViewModel.MigrationViewModel.Pages[i].NavBarItem.Value
                    : null,
                x => x != null
                    ? MigrationDialogViewModel.MigrationViewModel.Pages.IndexOfFirst(p => p.NavBarItem.Value == x)
                    : -1,
                ControlUpdateMode.OnPropertyChanged,
                ControlUpdateMode.OnPropertyChanged);
           

            //Create bindings to the current visualised view in view collection with the navigator viewmodel
            ControlBindings.AddOneWayBinding(
                _navigatableViews.ViewCollection,
                x => x.SelectedControl,
                _navigatableViews.NavBarManager,
                x => x.Value,
                x => x != null
                    ? x.Get(c => viewCache.GetValueOrDefault(c))
                    : null
                );

            //OK button command binding
            ControlBindings.AddCommandBinding(_okButton,
                MigrationDialogViewModel.OkCommand);

            //Cancel button command binding
            ControlBindings.AddCommandBinding(_cancelButton,
                MigrationDialogViewModel.CancelCommand);

            //Select the first navigation item on start up
            _navigatableViews.NavBarManager.SelectFirst();
        }

        /// <summary>
        /// Unbinding of the viewmodel from the view: clears the navigation and the control bindings.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">Additional event arguments.</param>
        void MigrationView_ViewModelUnbinding(object sender, EventArgs e)
        {
            // This undoes the binding handler. The groups, items and page controls are cleared so
            // that binding again does not add them a second time. The control bindings are removed
            // last.
            _navigatableViews.NavBarManager.SuspendBind();
            _navigatableViews.NavBarManager.NavigationGroups.Clear();
            _navigatableViews.NavBarManager.NavigationItems.Clear();
            _navigatableViews.NavBarManager.ResumeBind(false);
            foreach (var pageView in _navigatableViews.ViewCollection.Controls.Cast<Control>().ToList())
                pageView.Dispose();
            ControlBindings.Clear();
        }

        #endregion

        #region Misc Private Members
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        private IContainer components;
        protected NavigatorViewsControl _navigatableViews;
        protected Panel Panel;
        private GarvanexLine _line;
        Garvanex.Controls.Controls.GarvanexPanel _bottomPanel;
        protected internal Garvanex.Controls.Layouts.GarvanexTableLayoutPanel _bottomTableLayout;
        protected Garvanex.Controls.Layouts.GarvanexFlowLayoutPanel RightCommandPanel;
        protected Garvanex.Controls.Controls.GarvanexSimpleButton _okButton;
        protected Garvanex.Controls.Controls.GarvanexSimpleButton _cancelButton;
        protected internal Panel _commandPanel;
        protected internal Panel LeftCommandPanel;
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationView));
            this.Panel = new System.Windows.Forms.Panel();
            this._navigatableViews = new Garvanex.Views.NavigatorViewsControl();
            this._bottomPanel = new Garvanex.Controls.Controls.GarvanexPanel();
            this._bottomTableLayout = new Garvanex.Controls.Layouts.GarvanexTableLayoutPanel();
            this.RightCommandPanel = new Garvanex.Controls.Layouts.GarvanexFlowLayoutPanel();
            this._okButton = new Garvanex.Controls.Controls.GarvanexSimpleButton();
            this._cancelButton = new Garvanex.Controls.Controls.GarvanexSimpleButton();
            this._commandPanel = new System.Windows.Forms.Panel();
            this.LeftCommandPanel = new System.Windows.Forms.Panel();
            this._line = new Garvanex.Controls.UserControls.GarvanexLine();
            this.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bottomPanel)).BeginInit();
            this._bottomPanel.SuspendLayout();
            this._bottomTableLayout.SuspendLayout();
            this.RightCommandPanel.SuspendLayout();
            this._commandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this._navigatableViews);
            resources.ApplyResources(this.Panel, "Panel");
            this.Panel.Name = "Panel";
            // 
            // _navigatableViews
            // 
            this._navigatableViews.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("_navigatableViews.Appearance.BackColor")));
            this._navigatableViews.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this._navigatableViews, "_navigatableViews");
            this._navigatableViews.LookAndFeel.SkinName = "GARVANEX Default";
            this._navigatableViews.LookAndFeel.UseDefaultLookAndFeel = false;
            this._navigatableViews.Name = "_navigatableViews";
            // 
            // _bottomPanel
            // 
            resources.ApplyResources(this._bottomPanel, "_bottomPanel");
            this._bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._bottomPanel.ContentImageOffset = new System.Drawing.Point(0, 0);
            this._bottomPanel.Controls.Add(this._bottomTableLayout);
            this._bottomPanel.Name = "_bottomPanel";
            // 
            // _bottomTableLayout
            // 
            resources.ApplyResources(this._bottomTableLayout, "_bottomTableLayout");
            this._bottomTableLayout.BackColor = System.Drawing.Color.Transparent;
            this._bottomTableLayout.Controls.Add(this.RightCommandPanel, 1, 0);
            this._bottomTableLayout.Controls.Add(this._commandPanel, 0, 0);
            this._bottomTableLayout.Name = "_bottomTableLayout";
            // 
            // RightCommandPanel
            // 
            resources.ApplyResources(this.RightCommandPanel, "RightCommandPanel");
            this.RightCommandPanel.Controls.Add(this._okButton);
            this.RightCommandPanel.Controls.Add(this._cancelButton);
            this.RightCommandPanel.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.BarPanel;
            this.RightCommandPanel.Name = "RightCommandPanel";
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.BarButton;
            this._okButton.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Highlight;
            this._okButton.Name = "_okButton";
            this._okButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.BarButton;
            this._cancelButton.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Highlight;
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            // 
            // _commandPanel
            // 
            resources.ApplyResources(this._commandPanel, "_commandPanel");
            this._commandPanel.Controls.Add(this.LeftCommandPanel);
            this._commandPanel.Name = "_commandPanel";
            // 
            // LeftCommandPanel
            // 
            resources.ApplyResources(this.LeftCommandPanel, "LeftCommandPanel");
            this.LeftCommandPanel.BackColor = System.Drawing.Color.Transparent;
            this.LeftCommandPanel.Name = "LeftCommandPanel";
            // 
            // _line
            // 
            resources.ApplyResources(this._line, "_line");
            this._line.LineWidth = 1;
            this._line.Name = "_line";
            this._line.Orientation = Garvanex.Controls.Editors.Orientation.Horizontal;
            // 
            // MigrationView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Panel);
            this.Controls.Add(this._line);
            this.Controls.Add(this._bottomPanel);
            this.Name = "MultipPageView";
            this.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._bottomPanel)).EndInit();
            this._bottomPanel.ResumeLayout(false);
            this._bottomPanel.PerformLayout();
            this._bottomTableLayout.ResumeLayout(false);
            this._bottomTableLayout.PerformLayout();
            this.RightCommandPanel.ResumeLayout(false);
            this.RightCommandPanel.PerformLayout();
            this._commandPanel.ResumeLayout(false);
            this._commandPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
