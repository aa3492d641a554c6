// Stand-in for the client's view-model-to-view attribute (Garvanex.Views.ViewAttribute).
using System;

namespace Garvanex.Views
{
    /// <summary>
    /// Names the view class that shows the view model it is placed on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ViewAttribute : Attribute
    {
        public ViewAttribute(Type viewType)
        {
            ViewType = viewType;
        }

        public Type ViewType { get; }
    }
}
