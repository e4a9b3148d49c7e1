// The part of MainPage that Silverlight's build generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace NoodlePendulum
{
    public partial class MainPage : UserControl
    {
        internal Canvas LayoutRoot;
        internal TextBlock DebugText;
        internal Button ReStart;
        internal Slider slider1;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/NoodlePendulum;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = (Canvas)this.FindName("LayoutRoot");
            this.DebugText = (TextBlock)this.FindName("DebugText");
            this.ReStart = (Button)this.FindName("ReStart");
            this.slider1 = (Slider)this.FindName("slider1");
        }
    }
}
