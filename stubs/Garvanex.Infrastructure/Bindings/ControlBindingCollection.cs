// Stand-in for the client's view-to-view-model bindings (Garvanex.Infrastructure.Bindings.ControlBindingCollection).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// The bindings of one view. Properties are named by lambdas (x => x.Value) and read and
    /// written by reflection; changes are followed through INotifyPropertyChanged. Clear removes
    /// every binding and every handler it added.
    /// </summary>
    public class ControlBindingCollection
    {
        private readonly List<IDisposable> _bindings = new List<IDisposable>();

        /// <summary>
        /// Two-way binding between two properties of the same type; the source value is pushed to
        /// the control at once.
        /// </summary>
        public void AddNotifyPropertyChangedBinding<TControl, TValue, TSource>(
            TControl control,
            Expression<Func<TControl, TValue>> controlProperty,
            TSource source,
            Expression<Func<TSource, TValue>> sourceProperty)
            where TControl : INotifyPropertyChanged
            where TSource : INotifyPropertyChanged
        {
            AddNotifyPropertyChangedBinding(control, controlProperty, source, sourceProperty,
                v => v, v => v, ControlUpdateMode.OnPropertyChanged, ControlUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Two-way binding with converters. <paramref name="controlUpdateMode"/> says whether the
        /// control follows the source (including the initial push), <paramref name="sourceUpdateMode"/>
        /// whether the source follows the control; Never turns that direction off.
        /// </summary>
        public void AddNotifyPropertyChangedBinding<TControl, TControlValue, TSource, TSourceValue>(
            TControl control,
            Expression<Func<TControl, TControlValue>> controlProperty,
            TSource source,
            Expression<Func<TSource, TSourceValue>> sourceProperty,
            Func<TSourceValue, TControlValue> sourceToControl,
            Func<TControlValue, TSourceValue> controlToSource,
            ControlUpdateMode controlUpdateMode,
            ControlUpdateMode sourceUpdateMode)
            where TControl : INotifyPropertyChanged
            where TSource : INotifyPropertyChanged
        {
            _bindings.Add(new PropertyBinding<TControl, TControlValue, TSource, TSourceValue>(
                control, BindingExpressions.GetProperty(controlProperty),
                source, BindingExpressions.GetProperty(sourceProperty),
                sourceToControl, controlToSource,
                controlUpdateMode == ControlUpdateMode.OnPropertyChanged,
                sourceUpdateMode == ControlUpdateMode.OnPropertyChanged));
        }

        /// <summary>
        /// One-way binding: the target property follows the source property through
        /// <paramref name="convert"/>, starting at once.
        /// </summary>
        public void AddOneWayBinding<TTarget, TTargetValue, TSource, TSourceValue>(
            TTarget target,
            Expression<Func<TTarget, TTargetValue>> targetProperty,
            TSource source,
            Expression<Func<TSource, TSourceValue>> sourceProperty,
            Func<TSourceValue, TTargetValue> convert)
            where TSource : INotifyPropertyChanged
        {
            _bindings.Add(new PropertyBinding<TTarget, TTargetValue, TSource, TSourceValue>(
                target, BindingExpressions.GetProperty(targetProperty),
                source, BindingExpressions.GetProperty(sourceProperty),
                convert, null, true, false));
        }

        /// <summary>
        /// A click runs the command when it can execute. The button is enabled only while the
        /// command can execute (with HideOnExecute it is hidden instead); CanExecuteChanged
        /// re-reads this.
        /// </summary>
        public void AddCommandBinding(Control button, Commands.ICommand command, Commands.BindingOptions options = Commands.BindingOptions.None)
        {
            _bindings.Add(new CommandBinding(button, command, options));
        }

        public void Clear()
        {
            foreach (var binding in _bindings)
                binding.Dispose();
            _bindings.Clear();
        }

        private static void RunOnUi(object target, Action action)
        {
            var control = target as Control;
            if (control != null && control.IsHandleCreated && control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }

        private sealed class PropertyBinding<TControl, TControlValue, TSource, TSourceValue> : IDisposable
        {
            private readonly TControl _control;
            private readonly PropertyInfo _controlProperty;
            private readonly TSource _source;
            private readonly PropertyInfo _sourceProperty;
            private readonly Func<TSourceValue, TControlValue> _toControl;
            private readonly Func<TControlValue, TSourceValue> _toSource;
            private readonly bool _controlFollows;
            private readonly bool _sourceFollows;
            private bool _busy;

            public PropertyBinding(
                TControl control, PropertyInfo controlProperty,
                TSource source, PropertyInfo sourceProperty,
                Func<TSourceValue, TControlValue> toControl, Func<TControlValue, TSourceValue> toSource,
                bool controlFollows, bool sourceFollows)
            {
                _control = control;
                _controlProperty = controlProperty;
                _source = source;
                _sourceProperty = sourceProperty;
                _toControl = toControl;
                _toSource = toSource;
                _controlFollows = controlFollows;
                _sourceFollows = sourceFollows;

                if (_controlFollows && _source is INotifyPropertyChanged sourceNotifier)
                    sourceNotifier.PropertyChanged += Source_PropertyChanged;
                if (_sourceFollows && _control is INotifyPropertyChanged controlNotifier)
                    controlNotifier.PropertyChanged += Control_PropertyChanged;
                if (_controlFollows)
                    UpdateControl();
            }

            private void Source_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _sourceProperty.Name)
                    RunOnUi(_control, UpdateControl);
            }

            private void Control_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _controlProperty.Name)
                    RunOnUi(_control, UpdateSource);
            }

            private void UpdateControl()
            {
                if (_busy)
                    return;
                _busy = true;
                try
                {
                    var value = _toControl((TSourceValue)_sourceProperty.GetValue(_source));
                    if (!Equals(_controlProperty.GetValue(_control), value))
                        _controlProperty.SetValue(_control, value);
                }
                finally
                {
                    _busy = false;
                }
            }

            private void UpdateSource()
            {
                if (_busy)
                    return;
                _busy = true;
                try
                {
                    var value = _toSource((TControlValue)_controlProperty.GetValue(_control));
                    if (!Equals(_sourceProperty.GetValue(_source), value))
                        _sourceProperty.SetValue(_source, value);
                }
                finally
                {
                    _busy = false;
                }
                // The source may have refused or changed the value; show what it holds now.
                if (_controlFollows)
                    UpdateControl();
            }

            public void Dispose()
            {
                if (_source is INotifyPropertyChanged sourceNotifier)
                    sourceNotifier.PropertyChanged -= Source_PropertyChanged;
                if (_control is INotifyPropertyChanged controlNotifier)
                    controlNotifier.PropertyChanged -= Control_PropertyChanged;
            }
        }

        private sealed class CommandBinding : IDisposable
        {
            private readonly Control _button;
            private readonly Commands.ICommand _command;
            private readonly Commands.BindingOptions _options;

            public CommandBinding(Control button, Commands.ICommand command, Commands.BindingOptions options)
            {
                _button = button ?? throw new ArgumentNullException(nameof(button));
                _command = command ?? throw new ArgumentNullException(nameof(command));
                _options = options;
                _button.Click += Button_Click;
                _command.CanExecuteChanged += Command_CanExecuteChanged;
                Refresh();
            }

            private void Button_Click(object sender, EventArgs e)
            {
                if (_command.CanExecute())
                    _command.Execute();
            }

            private void Command_CanExecuteChanged(object sender, EventArgs e)
            {
                RunOnUi(_button, Refresh);
            }

            private void Refresh()
            {
                bool canExecute = _command.CanExecute();
                if (_options == Commands.BindingOptions.HideOnExecute)
                    _button.Visible = canExecute;
                else
                    _button.Enabled = canExecute;
            }

            public void Dispose()
            {
                _button.Click -= Button_Click;
                _command.CanExecuteChanged -= Command_CanExecuteChanged;
            }
        }
    }

    /// <summary>
    /// Reads the property named by a lambda such as x => x.Value.
    /// </summary>
    internal static class BindingExpressions
    {
        public static PropertyInfo GetProperty(LambdaExpression lambda)
        {
            var body = lambda.Body;
            if (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            var member = body as MemberExpression;
            if (member == null || !(member.Member is PropertyInfo property) || member.Expression != lambda.Parameters[0])
                throw new ArgumentException("The lambda must name one property of its parameter, e.g. x => x.Value.", nameof(lambda));
            return property;
        }

        public static string GetMemberName(LambdaExpression lambda)
        {
            return GetProperty(lambda).Name;
        }
    }
}
