#pragma warning disable 1591

namespace Welberex.ElroLio.Views.TouchpadViews {
    using Welberex.ElroLio.Library.Utility.Transitions;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    
    
    /// <summary>
    /// BasicView
    /// </summary>
    public partial class BasicView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #pragma warning disable 649
        internal Welberex.ElroLio.Library.Utility.Transitions.TransitionPresenter _transition;
        #pragma warning restore 649
        private bool _contentLoaded;
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Welberex.ElroLio;component/views/touchpadviews/basicview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\Welberex.ElroLio\Views\TouchpadViews\BasicView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [DebuggerNonUserCodeAttribute()]
        [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [DebuggerNonUserCodeAttribute()]
        [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this._transition = ((TransitionPresenter)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
