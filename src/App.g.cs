// The part of App that Silverlight's build generates from App.xaml.
using System;
using System.Windows;

namespace NoodlePendulum
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/NoodlePendulum;component/App.xaml", UriKind.Relative));
        }
    }
}
